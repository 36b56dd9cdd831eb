// Stand-in for the in-house GARSAREL framework (Util.Extensions): the extension methods the app calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace GARSAREL.Framework.Util.Extensions
{
    public static class Extensions
    {
        public static string ToJson(this object obj) => JsonConvert.SerializeObject(obj);

        public static string ToMd5(this string texto)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(texto ?? ""))).Replace("-", "").ToLowerInvariant();
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> itens) =>
            new ObservableCollection<T>(itens ?? Enumerable.Empty<T>());

        /// <summary>Null or blank gives 0.</summary>
        public static int ToInt32(this object valor) =>
            valor == null || (valor is string s && string.IsNullOrWhiteSpace(s)) ? 0 : Convert.ToInt32(valor, CultureInfo.InvariantCulture);

        /// <summary>Keeps only letters and digits: "123.456.789-01" gives "12345678901".</summary>
        public static string RemoveMascara(this string texto) =>
            texto == null ? null : new string(texto.Where(char.IsLetterOrDigit).ToArray());

        public static T ToEnum<T>(this string texto) => (T)Enum.Parse(typeof(T), texto, true);
    }

    public static class CrossPlatformDateTimeExtensions
    {
        public static DateTime Now => DateTime.Now;
    }
}
