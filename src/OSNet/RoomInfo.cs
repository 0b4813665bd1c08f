/*
 * Declares an empty RoomInfo class with no fields or methods.
 */
namespace OSNet
{
    public class RoomInfo
    {
    }
}
