// Stand-in for LZ4.LZ4Codec, whose package is not served here: the two members that the arc tool
// calls, handing on to K4os.Compression.LZ4 (raw LZ4 blocks).
namespace LZ4
{
    using System;
    using K4os.Compression.LZ4;

    /// <summary>LZ4 block codec</summary>
    public static class LZ4Codec
    {
        /// <summary>Decodes one LZ4 block that must decode to exactly <paramref name="outputLength" /> bytes.</summary>
        public static byte[] Decode(byte[] input, int inputOffset, int inputLength, int outputLength)
        {
            var output = new byte[outputLength];
            var decoded = K4os.Compression.LZ4.LZ4Codec.Decode(input, inputOffset, inputLength, output, 0, outputLength);

            if (decoded != outputLength)
                throw new ArgumentException("LZ4 block is corrupt or does not decode to " + outputLength + " bytes.");

            return output;
        }

        /// <summary>Encodes bytes into one LZ4 block at high compression.</summary>
        public static byte[] EncodeHC(byte[] input, int inputOffset, int inputLength)
        {
            var output = new byte[K4os.Compression.LZ4.LZ4Codec.MaximumOutputSize(inputLength)];
            var encoded = K4os.Compression.LZ4.LZ4Codec.Encode(input, inputOffset, inputLength, output, 0, output.Length, LZ4Level.L09_HC);
            var result = new byte[encoded];
            Buffer.BlockCopy(output, 0, result, 0, encoded);
            return result;
        }
    }
}
