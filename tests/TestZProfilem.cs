// Test base: every test gets its own profile folder under a temporary KatalogProfili, the program's
// module state cleared, and runs one at a time (the settings and modules are process-wide).
using System;
using System.Collections.Generic;
using System.IO;
using SynchronizatorECommerce2Ksiegowy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SynchronizatorECommerce2Ksiegowy.Tests
{
    public abstract class TestZProfilem : IDisposable
    {
        protected readonly string KatalogTestu = Path.Combine(Path.GetTempPath(), "sync-test-" + Guid.NewGuid().ToString("N"));
        protected Konfiguracja K => Konfiguracja.Instancja;

        protected TestZProfilem()
        {
            K.KatalogProfili = KatalogTestu + Path.DirectorySeparatorChar;
            K.NazwaProfilu = "Test";
            K.Prowajder = "";
            K.WczytajKonfiguracje();
            Program.Providerzy = new Dictionary<string, IProviderKsiegowy>();
            Program.ProviderSklepowy = null;
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(KatalogTestu, true); } catch { }
        }
    }
}
