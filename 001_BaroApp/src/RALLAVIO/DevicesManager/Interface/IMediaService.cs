/*
 * Resizes an image to a given width and height, from either bytes or a file path.
 */
namespace RALLAVIO.DevicesManager.Interface
{
    public interface IMediaService
    {
        byte[] ResizeImage(byte[] imageData, float width, float height);

        byte[] ResizeImage(string imagePath, float width, float height);
    }

}
