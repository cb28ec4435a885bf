/*
 * Exception thrown when licence data is incomplete, with an optional inner exception.
 */
namespace SynchronizatorECommerce2Ksiegowy
{ 
    using System;

    public class LicencjeWyjatek : Exception
    {
        public LicencjeWyjatek(string tresc, Exception ex) : base(tresc, ex)
        {
        }

        public LicencjeWyjatek(string tresc) : base(tresc)
        {
        }
    }
}
