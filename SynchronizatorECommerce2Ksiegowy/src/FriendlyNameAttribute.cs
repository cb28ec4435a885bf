/*
 * Attribute holding a display name passed to the one-argument constructor. With the parameterless
 * constructor FriendlyName returns null, and subclasses may override it.
 */
using System;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class FriendlyNameAttribute : Attribute
    {
        public FriendlyNameAttribute()
        {

        }

        public FriendlyNameAttribute(string friendlyName)
        {
            FriendlyNameValue = friendlyName;
        }

        public virtual string FriendlyName { get { return FriendlyNameValue; } }

        string FriendlyNameValue { get; set; }

        public static readonly FriendlyNameAttribute Default;
    }
}
