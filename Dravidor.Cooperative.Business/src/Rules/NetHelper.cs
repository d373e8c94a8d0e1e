using System;

namespace Dravidor.Cooperative.Business
{
    public static class NetHelper
    {
        /// <summary>
        /// A web site address such as "www.example.com" or "https://example.com/page": http or
        /// https (assumed when no scheme is written) and a host name with a dot in it.
        /// </summary>
        public static bool ValidateUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return false;
            url = url.Trim();
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
                url = "http://" + url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return false;
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return false;
            string host = uri.Host;
            return host.Length > 2 && host.IndexOf('.') > 0 && !host.EndsWith(".", StringComparison.Ordinal);
        }
    }
}
