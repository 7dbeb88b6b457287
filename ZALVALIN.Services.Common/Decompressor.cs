/*
 * Turns a body held in a MemoryStream into decompressed bytes, choosing the codec from a
 * Content-Encoding token. Only "br", "gzip" and "deflate" are recognised, matched exactly and
 * case-sensitively. Any other value, such as "identity" or an uppercase token, returns the
 * stream's bytes unchanged.
 */
using ZALVALIN.Domain.Common.Interfaces.Services;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVALIN.Services.Common
{
    public class Decompressor : IDecompressor
    {
        public async Task<byte[]> DecompressorFile(string contentEncoding, MemoryStream inputStream, CancellationToken cancel = default)
        {
            var data = contentEncoding switch
            {
                "br" => await Brotli(inputStream, cancel),
                "gzip" => await GZip(inputStream, cancel),
                "deflate" => await Deflate(inputStream, cancel),
                _ => // unknown encoding
                inputStream.ToArray()
            };

            return data;
        }

        private async Task<byte[]> GZip(MemoryStream inputStream, CancellationToken cancel = default)

        {
            // Rewinds so the whole buffer is decompressed even if the caller left the position at
            // the end after writing. The decompression stream is created without leaveOpen, so
            // disposing it also disposes inputStream, which cannot be read again afterwards.
            inputStream.Position = 0;
            using var outputStream = new MemoryStream();
            using var compressionStream = new System.IO.Compression.GZipStream(inputStream, System.IO.Compression.CompressionMode.Decompress);
            await compressionStream.CopyToAsync(outputStream, cancel);

            return outputStream.ToArray();
        }

        private async Task<byte[]> Brotli(MemoryStream inputStream, CancellationToken cancel = default)
        {
            // Same rewind and dispose behaviour as GZip, using the Brotli codec.
            inputStream.Position = 0;

            using var outputStream = new MemoryStream();
            using var compressionStream = new System.IO.Compression.BrotliStream(inputStream, System.IO.Compression.CompressionMode.Decompress);
            await compressionStream.CopyToAsync(outputStream, cancel);

            return outputStream.ToArray();
        }

        private async Task<byte[]> Deflate(MemoryStream inputStream, CancellationToken cancel = default)
        {
            // Same rewind and dispose behaviour as GZip, using raw deflate data without gzip
            // headers.
            inputStream.Position = 0;
            using var outputStream = new MemoryStream();
            using var compressionStream = new System.IO.Compression.DeflateStream(inputStream, System.IO.Compression.CompressionMode.Decompress);
            await compressionStream.CopyToAsync(outputStream, cancel);

            return outputStream.ToArray();
        }
    }
}
