/*
 * The result of a module tab's settings test: every line given to Log is kept, Fail marks the
 * test failed.
 */
using System;
using System.Collections.Generic;

namespace SynchronizatorECommerce2Ksiegowy
{
    public class Testowanie
    {
        readonly List<string> _log = new List<string>();

        public string Status { get; set; } = "";

        public bool Nieudany { get; private set; }

        public string Log
        {
            get { return string.Join(Environment.NewLine, _log); }
            set { _log.Add(value); }
        }

        public void Fail()
        {
            Nieudany = true;
        }
    }
}
