/*
 * Extension method reporting whether a property declares at least one attribute of the given type
 * or of a type derived from it.
 */
using System;
using System.Reflection;

namespace SynchronizatorECommerce2Ksiegowy
{
    public static class TypeHelpers
    {
        public static Boolean CzyMaAtrybut(this PropertyInfo pi, Type typ)
        {
            object[] atrybuty = pi.GetCustomAttributes(typ, false);

            if (atrybuty.Length > 0)
            {
                return true;
            }

            return false;
        }
    }
}
