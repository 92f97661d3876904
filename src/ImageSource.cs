/*
 * Defines a two-member enum naming an image source; InputImage, being zero, is its default value.
 */
namespace ZenviNo {
    enum ImageSource {
        InputImage,
        WindowImage,
    }
}
