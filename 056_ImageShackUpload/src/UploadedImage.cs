namespace ImageShackUpload
{
    /// <summary>
    /// The links a site gives back for an uploaded image: the page that shows it and the image
    /// itself. Both are empty for methods that give no links (e-mail).
    /// </summary>
    public class UploadedImage
    {
        public string Hyperlink = "";
        public string DirectLink = "";
    }
}
