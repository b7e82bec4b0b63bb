using System;
using System.Collections.Generic;
using System.IO;

namespace SakunaFormTool
{
    /// <summary>Reads the given streams one after another, as one read-only stream.</summary>
    public class CombinationStream : Stream
    {
        /// <summary>
        /// Read in list order; Index only grows, so a stream found empty is never read again.
        /// </summary>
        private readonly List<Stream> Streams;
        private int Index;

        public CombinationStream(List<Stream> _Streams)
        {
            Streams = _Streams;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Each call reads from one stream only, so it can return fewer bytes than asked while
        /// later streams still hold data.
        /// </summary>
        public override int Read(byte[] _Buffer, int _Offset, int _Count)
        {
            while (Index < Streams.Count)
            {
                var Read = Streams[Index].Read(_Buffer, _Offset, _Count);

                // Zero bytes means the current stream is used up; a zero-count request returns at
                // once rather than skipping every stream.
                if (Read > 0 || _Count == 0)
                    return Read;

                Index++;
            }

            return 0;
        }

        public override void Flush()
        {
        }

        public override long Seek(long _Offset, SeekOrigin _Origin) => throw new NotSupportedException();

        public override void SetLength(long _Value) => throw new NotSupportedException();

        public override void Write(byte[] _Buffer, int _Offset, int _Count) => throw new NotSupportedException();
    }
}
