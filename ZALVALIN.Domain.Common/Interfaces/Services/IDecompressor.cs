/*
 * Contract that turns a compressed in-memory stream into a byte array according to a
 * content-encoding name, with optional cancellation.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
namespace ZALVALIN.Domain.Common.Interfaces.Services
{
    public interface IDecompressor
    {
        Task<byte[]> DecompressorFile(string contentEncoding, MemoryStream inputStream, CancellationToken cancel = default(CancellationToken));

    }
}
