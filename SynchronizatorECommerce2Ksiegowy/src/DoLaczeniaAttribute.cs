/*
 * Marker attribute with no data; only whether it is applied carries meaning.
 */
using System;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class DoLaczeniaAttribute : Attribute
    {
        public DoLaczeniaAttribute()
        {
        }

        public static readonly DoLaczeniaAttribute Default;
    }
}
