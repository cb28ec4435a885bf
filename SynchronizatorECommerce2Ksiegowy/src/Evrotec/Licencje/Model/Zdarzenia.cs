/*
 * Describes an error event. Zdarzenie supplies the common program, machine and user fields, and
 * ZdarzenieWystapienieBledu adds the stack trace, message and level and renders them as
 * slash-separated text.
 */
namespace Evrotec.Licencje.Model
{
    using System;
    using Evrotec.Licencje.Model.Enums;

    public class ZdarzenieWystapienieBledu : Zdarzenie
    {    
        public string StackTrace { get; set; }
        public string Wiadomosc { get; set; }
        public ZdarzeniaPoziomBledu PoziomBledu { get; set; }

        public ZdarzenieWystapienieBledu()
        {            
        }

        public override string ToString()
        {
            // Eleven fields in fixed order with no checks; the level appears as its enum name, and
            // Id, Data, ProgramID and Uwagi are left out.
            return string.Format("{0}/{1}/{2}/{3}/{4}/{5}/{6}/{7}/{8}/{9}/{10}"
                , ProgramNazwa
                , Wersja
                , NazwaKomputera
                , MAC
                , StackTrace
                , Wiadomosc
                , PoziomBledu
                , Uzytkownik            
                , Podmiot
                , AdresWWW
                , Modul
                );
        }
    }

    /// <summary>
    /// Abstract base, so only derived events such as ZdarzenieWystapienieBledu are created.
    /// </summary>
    public abstract class Zdarzenie
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }

        public string Podmiot { get; set; }
        public string NazwaKomputera { get; set; }
        public string AdresWWW { get; set; }
        public string MAC { get; set; }
        public string ProgramNazwa { get; set; }
        public int ProgramID { get; set; }

        public string Modul { get; set; }
        public string Wersja { get; set; }
        public string Uwagi { get; set; }
        public string Uzytkownik { get; set; }
    }
}
