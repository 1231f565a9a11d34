// Stand-in for the host editor's API: the stream the editor hands a file type to load from, a
// plain pass-through over the file's stream.
using System.IO;

namespace PaintDotNet
{
    public sealed class SiphonStream : Stream
    {
        private Stream stream;

        public SiphonStream(Stream underlyingStream)
        {
            stream = underlyingStream;
        }

        public override bool CanRead { get { return stream.CanRead; } }
        public override bool CanSeek { get { return stream.CanSeek; } }
        public override bool CanWrite { get { return stream.CanWrite; } }
        public override long Length { get { return stream.Length; } }

        public override long Position
        {
            get { return stream.Position; }
            set { stream.Position = value; }
        }

        public override void Flush()
        {
            stream.Flush();
        }

        /// <summary>
        /// Read and Write pass through whole; Paint.NET's SiphonStream splits them into chunks.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            return stream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return stream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            stream.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            stream.Write(buffer, offset, count);
        }
    }
}
