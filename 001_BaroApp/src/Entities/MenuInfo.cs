/*
 * HedefTipi stores a System.Type object; nothing here creates an instance of it.
 */
using System;

namespace BaroApp.Entities
{
    public class MenuInfo
    {
        public int MenuId { get; set; }
        public string MenuAdi { get; set; }
        public string MenuIkonu { get; set; }
        public Type HedefTipi { get; set; }
    }
}
