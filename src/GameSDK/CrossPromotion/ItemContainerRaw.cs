/*
 * Holds one entry's image URL, name and id as strings; ToString joins them into one line for
 * logging.
 */
namespace GameSDK.CrossPromotion
{
    public class ItemContainerRaw
    {
        public string imageURL;
        public string name;
        public string id;

        public ItemContainerRaw()
        {
        }

        public override string ToString()
        {
            return "Image: " + imageURL + " Name: " + name + " ID: " + id;
        }
    }
}
