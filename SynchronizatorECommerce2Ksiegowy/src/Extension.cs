/*
 * Copies property values from one object to another by matching public properties on name and
 * exact type, once both objects are found to share the same topmost base class below object. The
 * first KopiujPola builds a source-to-target PropertyInfo map, leaving out names listed as
 * properties of an optional skip object, and passes it to the second overload, which can also take
 * a prebuilt map. Each value is written through SetValueExt, which converts it to the target
 * property's type, using PrzetworzBool for bool targets. Two small settable holder classes sit
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fasterflect;
using ServiceStack;

namespace SynchronizatorECommerce2Ksiegowy
{
    /// <summary>
    /// Plain holder of an integer id and a name, with a parameterless constructor so it can be
    /// filled by setters.
    /// </summary>
    public class WartoscPolaSlownikowego
    {
        public int sw_Id { get; set; }
        public string sw_Nazwa { get; set; }

        public WartoscPolaSlownikowego()
        {
        }
    }

    /// <summary>
    /// Generic key/value holder; unlike the framework's read-only KeyValuePair struct, both members
    /// are settable and a parameterless constructor exists.
    /// </summary>
    public class ObiektKeyValuePair<T, TT>
    {
        public ObiektKeyValuePair()
        {
        }
        public ObiektKeyValuePair(T klucz, TT wartosc)
        {
            this.Key = klucz;
            this.Value = wartosc;
        }

        public T Key { get; set; }
        public TT Value { get; set; }
    }

    public static class Extension
    {
        /// <summary>
        ///  pozwala na przepisanie pól obiektu w locie budując mapowanie po nazwach i typach propertisów
        /// </summary>
        public static void KopiujPola(this object dokogo, object zrodlowy, object propertisyKtorePomijac=null)
        {
            // A null source copies nothing and leaves the target unchanged.
            if (zrodlowy == null)
                return;

            // Walks each type up to the class directly derived from object. For C : B : A : object
            // the loop stops at A, so a B and a C built on the same A pass the check below.
            Type doTypObiektu = dokogo.GetType();
            while (doTypObiektu != typeof(object) && doTypObiektu.BaseType != typeof(object))
            {
                doTypObiektu = doTypObiektu.BaseType;
            }
            Type zrodloTypObiektu = zrodlowy.GetType();
            while (zrodloTypObiektu != typeof(object) && zrodloTypObiektu.BaseType != typeof(object))
            {
                zrodloTypObiektu = zrodloTypObiektu.BaseType;
            }
            if (doTypObiektu != zrodloTypObiektu)
            {
                throw new Exception("Niezgodność typów przy próbie kopiowania pól - popraw typy");

            }


            // Properties come from the root types, so members declared only in subclasses are
            // never copied.
            PropertyInfo[] zrodloProperties = zrodloTypObiektu.GetProperties();
            PropertyInfo[] doProperties = doTypObiektu.GetProperties();

            List<string> nazwyPojPomijanychPropertisow = null;
            if(propertisyKtorePomijac != null)
            {
                // Only the skip object's property names matter, not their values. For example, new
                // { Id = 0, Nazwa = "" } keeps Id and Nazwa out of the copy.
                nazwyPojPomijanychPropertisow = propertisyKtorePomijac.GetType().GetProperties().Select(x => x.Name).ToList();
            }
            Dictionary<PropertyInfo, PropertyInfo> mapowania = new Dictionary<PropertyInfo, PropertyInfo>();
            foreach (var doProperty in doProperties)
            {
                if (nazwyPojPomijanychPropertisow != null && nazwyPojPomijanychPropertisow.Contains(doProperty.Name))
                {
                    continue;
                }

                if (doProperty.CanWrite == true)
                {
                    // Types must be equal exactly, so an int target and an int? source are not
                    // paired and that property is skipped.
                    PropertyInfo zrodloProperty = zrodloProperties.FirstOrDefault(p => p.Name == doProperty.Name && p.PropertyType == doProperty.PropertyType && p.CanRead == true);
                    if (zrodloProperty != null)
                    {
                        mapowania.Add(zrodloProperty, doProperty);
                    }
                }
            }
            // The map is rebuilt on every call; callers copying many objects of the same types can
            // build it once and use the overload below.
            KopiujPola(dokogo, zrodlowy, mapowania);

        }


        /// <summary>
        /// pozwala na przepisanie pól obiektu w locie używając zbudowanego wcześniej mapowania
        /// </summary>
        public static void KopiujPola(this object dokogo, object zrodlowy, Dictionary<PropertyInfo, PropertyInfo> mapowania)
        {
            if (zrodlowy == null)
                return;
            // Keys are source properties read via the Fasterflect Get extension; values are the
            // target properties written through SetValueExt.
            foreach(var mapowanie in mapowania)
            {
                var zrodlowyValue = mapowanie.Key.Get(zrodlowy);
                mapowanie.Value.SetValueExt(dokogo, zrodlowyValue);
            }

        }

        /// <summary>
        /// For a Nullable&lt;T&gt; target, null clears it; otherwise conversion aims at T. A null
        /// value on a non-nullable target writes nothing. Values of the same runtime type are set
        /// as they are. Enums are matched by name through ToString, so an int 1 becomes "1", which
        /// is no enum name, and throws. DateTime and decimal are unboxing casts, so another boxed
        /// type throws InvalidCastException. Int values are parsed from text, e.g. 12L gives "12",
        /// then 12. Any other mismatch is written only for nullable targets and otherwise skipped.
        /// </summary>
        public static void SetValueExt(this PropertyInfo p, object obiekt, object wartosc)
        {
            Type ttyp = p.PropertyType;
            if (p.PropertyType.IsNullableType())
            {
                if (wartosc == null)
                {
                    p.SetValue(obiekt, null, null);
                    return;
                }
                else
                    ttyp = p.PropertyType.GetGenericArguments()[0];
            }


            if (wartosc != null)
            {
                if (ttyp == wartosc.GetType()) //jak sa takie same to setuj
                {
                    p.SetValue(obiekt, wartosc, null);
                }
                else if (ttyp.IsEnum) //jak ettyp jest enumem to sprawdz wartosc stringa czy pasuje do enuma i setuj
                {
                    if (Enum.IsDefined(ttyp, wartosc.ToString()))
                        p.SetValue(obiekt, Enum.Parse(ttyp, wartosc.ToString()), null);
                    else
                        throw new Exception(string.Format("Nie udało się ustawić wartości '{0}' dla typu {1}", wartosc, ttyp));

                }
                else if (ttyp == typeof(DateTime))
                {
                    DateTime dt = (DateTime)wartosc;
                    p.SetValue(obiekt, dt, null);
                }
                else if (ttyp == typeof(int))
                {
                    int wynik;
                    if (int.TryParse(wartosc.ToString(), out wynik))
                        p.SetValue(obiekt, wynik, null);
                    else
                        throw new Exception(string.Format("Nie udało się ustawić wartości '{0}' dla typu {1}", wartosc, "int"));

                }
                else if (ttyp == typeof(bool))
                {

                    bool b;
                    if (PrzetworzBool(wartosc.ToString(), out b))
                        p.SetValue(obiekt, b, null);
                    else
                        throw new Exception(string.Format("Nie udało się ustawić wartości '{0}' dla typu {1}", wartosc, "bool"));

                }
                else if (ttyp == typeof(decimal))
                {
                    decimal dn = (decimal)wartosc;
                    p.SetValue(obiekt, dn, null);
                }
                else if (ttyp == typeof(string))
                {
                    p.SetValue(obiekt, wartosc.ToString(), null);
                }
                else if (p.PropertyType.IsNullableType())
                    p.SetValue(obiekt, wartosc, null);
            }

        }

        /// <summary>
        /// Lowercases first, so "TAK" or "True" match. Unknown words fall to bool.TryParse, which
        /// also accepts padded text such as " true "; when it fails, b is false and the result is
        /// false.
        /// </summary>
        public static bool PrzetworzBool(string wartosc, out bool b)
        {
            wartosc = wartosc.ToLower();
            if (wartosc == "tak" || wartosc == "yes" || wartosc == "t" || wartosc == "y" || wartosc == "1" || wartosc == "true")
            {
                b = true;
                return true;
            }
            else if (wartosc == "nie" || wartosc == "no" || wartosc == "n" || wartosc == "f" || wartosc == "0" || wartosc == "false")
            {
                b = false;
                return true;
            }
            else
            {
                return bool.TryParse(wartosc, out b);
            }
        }



    }
}
