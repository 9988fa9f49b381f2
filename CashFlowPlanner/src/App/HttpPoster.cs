/*
 * Gives subclasses one helper that posts a text body to a URL and returns the status code and
 * reply text. A single HttpClient is created lazily and shared by every instance of every
 * subclass.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net;

namespace CashFlowPlanner.App
{
    public class HttpPoster : CYRIDORHasher
    {
        // HttpClient should be reused, not recreated for every request
        private static HttpClient _httpClient;

        private HttpClient getHttpClient()
        {
            if (_httpClient == null)
            {
                _httpClient = new HttpClient();
            }

            return _httpClient;
        }

        public struct HttpPostResponse
        {
            public HttpStatusCode StatusCode;
            public string Content;
        }

        protected async Task<HttpPostResponse> postAsync(string apiURL, string jsonText)
        {
            HttpClient httpClient = getHttpClient();
            // ConfigureAwait(false) keeps the continuation off the caller's context, so callers
            // that block on Result from a UI thread don't deadlock. Non-success statuses are
            // returned, not thrown.
            var response = await httpClient.PostAsync(
                apiURL,
                new StringContent(jsonText)).ConfigureAwait(false);

            var contents = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            var result = new HttpPostResponse
            {
                StatusCode = response.StatusCode,
                Content = contents
            };
            return result;
        }
    }
}
