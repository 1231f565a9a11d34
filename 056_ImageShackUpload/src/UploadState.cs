/*
 * Four upload states: Uploading, Finished, Error and Zilch.
 */
namespace ImageShackUpload
{
    public enum UploadState
    {
        Uploading, Finished, Error, Zilch
    }
}
