/*
 * Stores and looks up mappings between product IDs in the accounting module and in the shop, kept
 * in a database table through OrmLite. Each method opens and disposes its own connection from
 * Polaczenie. The lookups are limited to the current shop provider's name, while Pusta and
 * UsunWszystkie act on the whole table.
 */
using ServiceStack.OrmLite;
using SynchronizatorECommerce2Ksiegowy.sqlite;
using SynchronizatorECommerce2Ksiegowy.sqlite.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SynchronizatorECommerce2Ksiegowy.sqlite
{
    public class IdentyfikatoryProduktowID
    {
        /// <summary>
        /// Shared instance that holds no state, so each call works directly against the database.
        /// </summary>
        public static IdentyfikatoryProduktowID Instancja { get; set; } = new IdentyfikatoryProduktowID();
        /// <summary>
        /// Deletes any rows with the same accounting module, shop module and shop product ID before
        /// inserting the given one, so after this call exactly one row exists for those three
        /// values.
        /// </summary>
        public void Dodaj(TabelaIdentyfikatorow identyfikator)
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                var istniejaceWpisy = db.Select<TabelaIdentyfikatorow>(x => x.ModulKsiegowy == identyfikator.ModulKsiegowy && x.ModulSklepowy == identyfikator.ModulSklepowy && x.IDprodsklep == identyfikator.IDprodsklep);
                if (istniejaceWpisy != null && istniejaceWpisy.Any())
                {
                    foreach (var tabelaIdentyfikatorow in istniejaceWpisy)
                    {
                        db.DeleteById<TabelaIdentyfikatorow>(tabelaIdentyfikatorow.Id);
                    }
                }

                db.Insert(identyfikator);
            }
        }

        /// <summary>
        /// Finds the mapping for an accounting product ID in the given module and the current shop,
        /// using OrmLite's Single.
        /// </summary>
        public TabelaIdentyfikatorow Pobierz(int idKsiegowe, string modulKsiegowy)
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                string sklep = Program.ProviderSklepowy.Nazwa;
                return db.Single<TabelaIdentyfikatorow>(x => x.ModulKsiegowy == modulKsiegowy && x.IDprodksiegowy == idKsiegowe && x.ModulSklepowy == sklep);
            }
        }

        /// <summary>
        /// Returns every mapping of the current shop, whatever the accounting module.
        /// </summary>
        public List<TabelaIdentyfikatorow> PobierzWszystkie()
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                string sklep = Program.ProviderSklepowy.Nazwa;
                return db.Select<TabelaIdentyfikatorow>(x => x.ModulSklepowy == sklep);
            }
        }

        /// <summary>
        /// Runs the same lookup keyed by RodzinaNazwa instead of the accounting ID.
        /// </summary>
        public TabelaIdentyfikatorow Pobierz(string rodzinaNazwa, string modulKsiegowy)
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                string sklep = Program.ProviderSklepowy.Nazwa;
                return db.Single<TabelaIdentyfikatorow>(x => x.ModulKsiegowy == modulKsiegowy && x.RodzinaNazwa == rodzinaNazwa && x.ModulSklepowy == sklep);
            }
        }

        public void Usun(TabelaIdentyfikatorow id)
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                db.DeleteById<TabelaIdentyfikatorow>(id.Id);
            }
        }

        /// <summary>
        /// Counts the rows of every shop, not only the current one.
        /// </summary>
        public bool Pusta()
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                return db.Count<TabelaIdentyfikatorow>() == 0;
            }
        }

        /// <summary>
        /// Removes the rows of every shop module.
        /// </summary>
        public void UsunWszystkie()
        {
            using (IDbConnection db = Polaczenie.Instancja.db())
            {
                db.DeleteAll<TabelaIdentyfikatorow>();
            }
        }
    }
}
