/*
 * States of a licence as the licence server reports them, and levels of a reported error.
 */
namespace Evrotec.Licencje.Model.Enums
{
    public enum StatusLicencjiEnum
    {
        Brak,
        Testowa,
        Aktywna,
        AktywnaBezWsparcia
    }

    public enum ZdarzeniaPoziomBledu
    {
        Informacja,
        Ostrzezenie,
        Blad
    }
}
