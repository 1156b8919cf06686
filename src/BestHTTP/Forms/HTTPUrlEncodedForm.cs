using System;
using System.Text;

#if NETFX_CORE
using Windows.System.Threading;
#else
#endif

using BestHTTP.Extensions;

namespace BestHTTP.Forms
{
    public sealed class HTTPUrlEncodedForm : HTTPFormBase
    {
        private const int EscapeThreshold = 256;

        private byte[] CachedData;

        public override void PrepareRequest(HTTPRequest request)
        {
            request.SetHeader("Content-Type", "application/x-www-form-urlencoded");
        }

        public override byte[] GetData()
        {
            if (this.CachedData != null && !this.IsChanged)
                return this.CachedData;

            StringBuilder sb = new StringBuilder();
            for (int fieldIdx = 0; fieldIdx < Fields.Count; fieldIdx++)
            {
                HTTPFieldData field = Fields[fieldIdx];
                if (fieldIdx > 0)
                    sb.Append("&");
                sb.Append(HTTPUrlEncodedForm.EscapeString(field.Name));
                sb.Append("=");
                if (!string.IsNullOrEmpty(field.Text) || field.Binary == null)
                    sb.Append(HTTPUrlEncodedForm.EscapeString(field.Text));
                else
                    sb.Append(HTTPUrlEncodedForm.EscapeString(Encoding.UTF8.GetString(field.Binary, 0, field.Binary.Length)));
            }

            IsChanged = false;
            return this.CachedData = Encoding.UTF8.GetBytes(sb.ToString());
        }

        public static string EscapeString(string str)
        {
            if (str.Length < EscapeThreshold)
                return Uri.EscapeDataString(str);

            var length = str.Length / EscapeThreshold;
            StringBuilder sb = new StringBuilder(length);

            for (int i = 0; i <= length; i++)
                if (i < length)
                    sb.Append(Uri.EscapeDataString(str.Substring(EscapeThreshold * i, EscapeThreshold)));
                else
                    sb.Append(Uri.EscapeDataString(str.Substring(EscapeThreshold * i)));

            return sb.ToString();
        }
    }
}
