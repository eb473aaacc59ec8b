using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net;
using System.IO;


namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    /// <summary>
    /// Wraps other HttpContent and reports bytes written through the progress callback while it is
    /// serialized.
    /// </summary>
    public class ProgressableStreamContent : HttpContent
    {

        /// Default size of the buffer used for upload.
        const int defaultBufferSize = 5 * 4096;
        int bufferSize;
        HttpContent content;
        private Action<long, long> progress;
        /// Create from an existing HttpContent definition.
        /// HttpContent containing the raw data (e.g. StreamContent or
        /// FormUrlEncodedContent).
        /// The progress.
        public ProgressableStreamContent(HttpContent content, Action<long, long> progress) : this(content, defaultBufferSize, progress)
        {

        }

        /// <param name="bufferSize">Size of the buffer. Must be greater than zero.</param>
        /// <param name="progress">Callback for progress. Arguments are the number of bytes uploaded, and the total
        /// size of the request.</param>
        /// <param name="content">HttpContent containing the raw data (e.g. StreamContent or
        /// FormUrlEncodedContent).</param>
        public ProgressableStreamContent(HttpContent content, int bufferSize, Action<long, long> progress)
        {
            if (content == null)
                throw new ArgumentNullException("content");
            // A zero-sized buffer would make every read return 0, which would end the copy at
            // once.
            if (bufferSize <= 0)
                throw new ArgumentOutOfRangeException("bufferSize");

            this.content = content;
            this.bufferSize = bufferSize;
            this.progress = progress;

            // copy the headers from the original content
            foreach (KeyValuePair<string, IEnumerable<string>> header in content.Headers)
            {
                // Headers are copied so the wrapper sends the same content type and length as the
                // inner content.
                this.Headers.Add(header.Key, header.Value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The wrapper owns the inner content and disposes it along with itself.
                this.content.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            return Task.Run(async () =>

            {
                try
                {
                    byte[] buffer = new byte[this.bufferSize];
                    
                    // Size is 0 when the inner content has no Content-Length, so callers must
                    // handle a total of zero.
                    TryComputeLength(out long size);
                    // This is an int, so the count wraps past about 2 GB.
                    int uploaded = 0;
                    using (var s = await this.content.ReadAsStreamAsync())
                    {
                        while (true)
                        {
                            var length = s.Read(buffer, 0, buffer.Length);
                            if (length <= 0) break;

                            uploaded += length;
                            // Progress is reported before the chunk is written to the target.
                            this.progress?.Invoke(uploaded, size);

                            // also flush's target stream
                            stream.Write(buffer, 0, length);
                            // Flushing after each chunk pushes data out at the pace of the
                            // progress reports.
                            stream.Flush();
                        }

                    }
                }
                catch(Exception)
                { 
                    throw;
                }

                stream?.Flush();
            });
            
        }

        protected override bool TryComputeLength(out long length)
        {
            // Returns false when the inner content has no known length.
            long? contentLength = this.content.Headers.ContentLength;
            length = contentLength.GetValueOrDefault();
            return contentLength.HasValue;
        }


    }
}
