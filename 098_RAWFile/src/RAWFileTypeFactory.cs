namespace RAWFile
{
    public sealed class RAWFileTypeFactory : PaintDotNet.IFileTypeFactory
    {
        public PaintDotNet.FileType[] GetFileTypeInstances()
        {
            // Paint.NET registers each returned instance as a file type.
            return new RAWFileType[1] { new RAWFileType() };
        }
    }
}
