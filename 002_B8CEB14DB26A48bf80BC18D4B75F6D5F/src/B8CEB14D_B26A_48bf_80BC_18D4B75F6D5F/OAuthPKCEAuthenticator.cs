/*
 * Signs a user in through an OAuth 2.0 authorization-code flow with PKCE and returns a ready-made
 * bearer header. Authenticate builds the authorize and token endpoints from a base URL, and
 * PkceHelper makes a random verifier and its SHA-256 challenge. LaunchBrowserAndListenAsync then
 * opens the authorize URL and blocks on a local HttpListener until the redirect brings back a
 * code. TokenExchange posts that code with the verifier to get tokens. The same PkceData instance
 * must reach both steps, because the server checks the verifier against the challenge it received
 * first. Every call blocks the calling thread.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    internal class OAuthPKCEAuthenticator
    {
        /// <summary>
        /// Overwritten by each Authenticate call and only read while building the settings inside
        /// it.
        /// </summary>
        private string IdcsBaseUrl;
        private string ClientId;

        /// <summary>
        /// Returns an empty string when the browser step yields no code, and otherwise
        /// "Authorization: Bearer " plus the access token; a failing token exchange, such as a
        /// non-success status, propagates as an exception.
        /// </summary>
        public string Authenticate(string idcsurl, string clientid)
        {
            IdcsBaseUrl = idcsurl;
            ClientId = clientid;

            // HttpListener needs a prefix that ends in '/', and this exact string is sent as
            // redirect_uri in both the authorize and the token request, so the two uses must stay
            // identical.
            string redirectUri = "https://127.0.0.1:8400/callback/";
            string scopeValue = "urn:opc:idm:__myscopes__";

            IdcsSettings settings = new IdcsSettings
            {
                ClientId = ClientId,
                Scope = scopeValue,
                AuthorizationEndpoint = IdcsBaseUrl + "/oauth2/v1/authorize",
                TokenEndpoint = IdcsBaseUrl + "/oauth2/v1/token",
                RedirectUri = redirectUri
            };
            // Created before the browser launch so that its challenge goes into the authorize URL
            // and its verifier into the later exchange.
            PkceData pkce = PkceHelper.CreatePkceData();

            string code = LaunchBrowserAndListenAsync(settings, pkce);
            if (string.IsNullOrEmpty(code))
            {
                return "";
            }

            // exchange the authorization code for tokens
            TokenResponse tokens = TokenExchange.HttpExchange(settings, code, pkce);

            return "Authorization: Bearer " + tokens.AccessToken;
        }

        /// <summary>
        /// Runs synchronously and returns the code from the first callback request, or null when
        /// that request has no code or any step throws.
        /// </summary>
        private static string LaunchBrowserAndListenAsync(IdcsSettings settings, PkceData pkce)
        {
            // The challenge is inserted unescaped because base64url output uses only letters,
            // digits, '-' and '_'; the other values are percent-escaped.
            string authUrl =
                $"{settings.AuthorizationEndpoint}?client_id={Uri.EscapeDataString(settings.ClientId)}" +
                $"&response_type=code&code_challenge={pkce.CodeChallenge}&code_challenge_method=S256" +
                $"&redirect_uri={Uri.EscapeDataString(settings.RedirectUri)}" +
                $"&scope={Uri.EscapeDataString(settings.Scope)}";


            using (HttpListener httpListener = new HttpListener())
            {
                try
                {
                    httpListener.Prefixes.Add(settings.RedirectUri);
                    httpListener.Start();

                    // Small pause so the listener is truly in listening state.
                    Thread.Sleep(500);
                    System.Diagnostics.Process.Start(authUrl);

                    // Blocks with no timeout until one request reaches the prefix, and that first
                    // request is treated as the callback.
                    HttpListenerContext context = httpListener.GetContext();
                    string returnedCode = context.Request.QueryString["code"];

                    // Return a small HTML response to the browser so the user sees something nice.
                    string responseHtml = "<html><body>You may close this window.</body></html>";
                    byte[] buffer = Encoding.UTF8.GetBytes(responseHtml);

                    context.Response.ContentType = "text/html";
                    context.Response.ContentLength64 = buffer.Length;
                    context.Response.OutputStream.Write(buffer, 0, buffer.Length);
                    context.Response.OutputStream.Close();

                    // A redirect that carries an error instead of a code, for example after the
                    // user declines, ends here with null.
                    if (string.IsNullOrEmpty(returnedCode))
                    {
                        return null;
                    }

                    return returnedCode;
                }
                catch (Exception ex)
                {
                    return null;
                }
                finally
                {
                    // Errors from Stop are swallowed so they cannot replace the value already
                    // being returned.
                    try
                    {
                        httpListener.Stop();
                    }
                    catch { }
                }
            }
        }
    }

    internal class IdcsSettings
    {
        public string ClientId { get; set; }
        public string Scope { get; set; }
        public string AuthorizationEndpoint { get; set; }
        public string TokenEndpoint { get; set; }
        public string RedirectUri { get; set; }
    }

    internal class PkceData
    {
        public string CodeVerifier { get; set; }
        public string CodeChallenge { get; set; }

        public PkceData(string verifier, string challenge)
        {
            CodeVerifier = verifier;
            CodeChallenge = challenge;
        }
    }

    internal static class PkceHelper
    {
        /// <summary>
        /// Example: 64 random bytes give 88 Base64 characters ending in "==", which are trimmed to
        /// an 86-character verifier, inside PKCE's 43 to 128 range; its 32-byte SHA-256 digest
        /// encodes to the 43-character S256 challenge.
        /// </summary>
        public static PkceData CreatePkceData()
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] buffer = new byte[64];
            rng.GetBytes(buffer);
            string verifier = Base64UrlEncode(buffer);

            SHA256 sha256 = SHA256.Create();
            byte[] verifierBytes = Encoding.ASCII.GetBytes(verifier);
            byte[] challengeRaw = sha256.ComputeHash(verifierBytes);
            string challenge = Base64UrlEncode(challengeRaw);

            return new PkceData(verifier, challenge);
        }

        /// <summary>
        /// Converts standard Base64 to the unpadded URL-safe alphabet by dropping '=' and mapping
        /// '+' to '-' and '/' to '_'.
        /// </summary>
        private static string Base64UrlEncode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes)
                .TrimEnd('=')
                .Replace('+', '-')
                .Replace('/', '_');
        }
    }

    /// <summary>
    /// Maps the snake_case fields of the token endpoint's JSON reply; Authenticate reads only
    /// AccessToken.
    /// </summary>
    internal class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }

    internal static class TokenExchange
    {
        /// <summary>
        /// Posts a form-encoded authorization_code grant with code, client id, redirect URI and
        /// verifier, and sends no client secret. It blocks on the async HttpClient calls, and
        /// EnsureSuccessStatusCode throws HttpRequestException on a non-2xx reply.
        /// ServicePointManager.SecurityProtocol is process-wide, so the protocol set here also
        /// governs other connections the process opens later.
        /// </summary>
        public static TokenResponse HttpExchange(IdcsSettings settings, string code, PkceData pkce)
        {
            using (HttpClient client = new HttpClient())
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                { "grant_type", "authorization_code" },
                { "code",       code },
                { "client_id",  settings.ClientId },
                { "redirect_uri", settings.RedirectUri },
                { "code_verifier", pkce.CodeVerifier }
            };

                // Force TLS 1.2 or 1.3
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12
                                                  | System.Net.SecurityProtocolType.Tls13;

                var formData = new FormUrlEncodedContent(parameters);
                HttpResponseMessage response = client.PostAsync(settings.TokenEndpoint, formData).GetAwaiter().GetResult();

                response.EnsureSuccessStatusCode();

                string responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                return JsonConvert.DeserializeObject<TokenResponse>(responseBody);
            }
        }
    }
}
