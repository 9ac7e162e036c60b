using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Konverter.Core;

namespace Konverter.Caldarel
{
    /// <summary>
    /// A NAV Online számla rendszer HTTP kapcsolata: XML kérés küldése egy erőforrásra.
    /// </summary>
    public interface ICaldarelHttpClient
    {
        Task<HttpResponseMessage> PostAsync(string eroforras, string xml, CancellationToken token);
    }

    /// <summary>
    /// A program HttpClient-je a Configurations.NAV_ALAP_URL címen (vagy a megadott címen).
    /// </summary>
    public class CaldarelHttpClient : ICaldarelHttpClient
    {
        private readonly HttpClient kliens;

        public CaldarelHttpClient() : this(Configurations.NAV_ALAP_URL) { }

        public CaldarelHttpClient(string alapUrl)
        {
            kliens = new HttpClient { BaseAddress = new Uri(alapUrl) };
        }

        public Task<HttpResponseMessage> PostAsync(string eroforras, string xml, CancellationToken token) =>
            kliens.PostAsync(eroforras, new StringContent(xml, Encoding.UTF8, "application/xml"), token);
    }
}
