/*
 * Thin HTTP wrapper in which each instance owns its own HttpClient, fixed to one base address. It
 * sends a JSON Accept header and an optional Basic auth header, and it turns any non-success
 * status into an exception through EnsureSuccessStatusCode.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace PELMELIO.BIPlusObjects
{
    internal class OACClient
    {
        private readonly HttpClient httpClient;
        public OACClient(string baseUrl)
        {
            httpClient = new HttpClient();
            httpClient.BaseAddress = new Uri(baseUrl);

            httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
            // The Basic credentials (base64 of "user:password") come from the environment setting
            // OAC_BASIC_AUTH_CREDENTIALS; without it no Authorization header is sent.
            string credentials = Environment.GetEnvironmentVariable("OAC_BASIC_AUTH_CREDENTIALS");
            if (!string.IsNullOrEmpty(credentials))
                httpClient.DefaultRequestHeaders.Add("Authorization", "Basic " + credentials);
        }

        public async Task<string> GetAsync(string endpoint)
        {
            HttpResponseMessage response = await httpClient.GetAsync(endpoint);
            // A non-2xx response throws HttpRequestException here, so callers only ever receive
            // the body of a successful reply.
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Works like GetAsync but returns the body bytes untouched, for binary exports.
        /// </summary>
        public async Task<byte[]> GetImageAsync(string endpoint)
        {
            HttpResponseMessage response = await httpClient.GetAsync(endpoint);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsByteArrayAsync();
        }

        public async Task<string> PostAsync<T>(string endpoint, T data)
        {
            // HttpContent passes through unchanged. Anything else, including null, is serialized
            // by Json.NET, so a null argument posts the text null.
            HttpContent content = data as HttpContent;
            if (content == null)
            {
                string payload = JsonConvert.SerializeObject(data);
                content = new StringContent(payload, Encoding.UTF8, "application/json");
            }

            HttpResponseMessage response = await httpClient.PostAsync(endpoint, content);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadAsStringAsync();
        }
    }
}
