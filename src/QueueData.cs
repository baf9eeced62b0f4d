/*
 * Plain data holders for a manufacturer and a profile, each with settable properties and a
 * parameterless constructor, so instances can be created empty and filled one property at a time.
 */
namespace DPSApp2
{
    public class Manufacturer
    {
        public string ManufacturerName { get; set; }
        public int ManufacturerId { get; set; }

        public Manufacturer() { }
    }

    public class ProfileInfo
    {
        public int ProfileId { get; set; }
        public string ModelName { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public int ContentType1Id { get; set; }
        public int ContentType2Id { get; set; }

        public ProfileInfo() { }
    }
}
