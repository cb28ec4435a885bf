/*
 * One stored pair of product identifiers: the shop's and the accounting module's, for a module pair
 * and a product family.
 */
namespace SynchronizatorECommerce2Ksiegowy.sqlite.Model
{
    public class TabelaIdentyfikatorow
    {
        public int Id { get; set; }
        public string ModulKsiegowy { get; set; }
        public string ModulSklepowy { get; set; }
        public string IDprodsklep { get; set; }
        public int IDprodksiegowy { get; set; }
        public string RodzinaNazwa { get; set; }
    }
}
