/*
 * Wraps a ZIP archive held in memory, which starts either empty or as decrypted AES data, and
 * writes it back out encrypted. All edits go through Archive, which writes into the shared memory
 * stream moZipStream. ToByteArray disposes Archive so the ZIP structure is written into that
 * stream, then encrypts the stream's bytes; after that call Archive cannot be used. CheckCRC and
 * GenerateFileName both compute CRC32 over the stream's current unencrypted bytes.
 */
using System;
using System.IO;
using Valrolin.mylife.Apps.Services.Cloud.Utils;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Entities;
using System.Globalization;
using System.IO.Compression;
using System.Text;
using Valrolin.mylife.Apps.Services.Cloud.Zip.Exception;

namespace Valrolin.mylife.Apps.Services.Cloud.Zip
{
    public abstract class aZipArchive : IDisposable
    {

        private bool mbDisposed = false;

        /// <summary>
        /// Backing stream shared by Archive and every CRC computation; it must outlive Archive so
        /// its bytes can still be read.
        /// </summary>
        private MemoryStream moZipStream;
        private string mtCRCActual;

        private bool mbMemoryMode;

        public string FileNameBeforeCRC { get; private set; }
        public string FileNameAfterCRC { get; private set; }

        /// <summary>
        /// Creates a new aZipArchive object for new archive.
        /// </summary>
        public aZipArchive()
        {
            mbMemoryMode = true;

            moZipStream = new MemoryStream();
            // leaveOpen is true so that disposing Archive writes the ZIP data into moZipStream
            // without closing it.
            this.Archive = new ZipArchive(moZipStream, ZipArchiveMode.Update, true, Encoding.UTF8);
        }

        /// <summary>
        /// Creates a new aZipArchive object with content from a given ZIP file in memory.
        /// </summary>
        /// <param name="paZipFile"></param>
        public aZipArchive(byte[] paZipFile)
        {
            mbMemoryMode = true;

            // A decryption failure is raised as cZipStreamDecryptException before any ZipArchive
            // is built.
            MemoryStream loZipStream = CreateZipStream(paZipFile);
            moZipStream = loZipStream;
            this.Archive = new ZipArchive(loZipStream, ZipArchiveMode.Update, true, Encoding.UTF8);
        }

        public ZipArchive Archive { get; private set; }

        /// <summary>
        /// Parses mtCRCActual as hex: an unparsable value gives the result built from that string,
        /// a value that differs from the computed CRC32 gives the expected and actual pair, and a
        /// match gives the default result.
        /// </summary>
        public cCRC32ChecksumResult CheckCRC()
        {
            uint lnCRCExpected = 0;
            if (!uint.TryParse(this.mtCRCActual, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out lnCRCExpected))
            {
                return new cCRC32ChecksumResult(mtCRCActual);
            }

            // ToArray copies the whole stream whatever its position, so the CRC covers all
            // unencrypted archive bytes.
            uint lnCRCActual = cCRC.CRC32(this.moZipStream.ToArray());
            if (lnCRCExpected != lnCRCActual)
            {
                return new cCRC32ChecksumResult(lnCRCExpected, lnCRCActual);
            }
            return new cCRC32ChecksumResult();
        }

        protected MemoryStream CreateZipStream(byte[] paData)
        {
            var loZipMemoryStream = new MemoryStream(paData.Length);
            try
            {
                // Any exception from DecryptAes is wrapped so callers see a single exception type
                // for bad input.
                loZipMemoryStream = new MemoryStream(cCryptoService.DecryptAes(paData));
            }
            catch (System.Exception loEx)
            {
                throw new cZipStreamDecryptException(loEx);
            }
            return loZipMemoryStream;
        }

        public string GenerateFileName(string ptFileNameBeforeCRC, string ptFileNameAfterCRC)
        {
            var lnCrc32 = cCRC.CRC32(this.moZipStream.ToArray());
            // The format gives eight lowercase hex digits, zero-padded: a CRC of 0x1A2B with
            // "data_" and ".zip" gives "data_00001a2b.zip".
            var ltFileName = ptFileNameBeforeCRC + string.Format("{0:x8}", lnCrc32) + ptFileNameAfterCRC;
            return ltFileName;
        }

        public byte[] ToByteArray()
        {
            // Disposing an Update-mode archive writes its entries and central directory into
            // moZipStream, so the bytes below form a complete ZIP.
            this.Archive.Dispose();
            this.moZipStream.Seek(0, SeekOrigin.Begin);

            byte[] laData = cCryptoService.EncryptAes(moZipStream.ToArray());
            return laData;
        }

        #region IDisposable Support
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// mbDisposed makes repeated calls, including through the explicit interface method,
        /// release the archive and stream only once.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.mbDisposed)
            {
                return;
            }

            this.Archive.Dispose();
            this.moZipStream.Dispose();

            this.mbDisposed = true;
        }

        #endregion
    }
}
