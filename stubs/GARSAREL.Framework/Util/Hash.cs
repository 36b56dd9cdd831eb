// Stand-in for the in-house GARSAREL framework (Util.Util.Hash): a DTO that signs its own content.
using System;
using System.Security.Cryptography;
using System.Text;

namespace GARSAREL.Framework.Util.Util.Hash
{
    public abstract class GenericGeraHash
    {
        private readonly string _chave;

        protected GenericGeraHash(string chave)
        {
            _chave = chave;
        }

        /// <summary>Digest of the key and <see cref="ToHashText"/>, filled by <see cref="GerarHash"/>.</summary>
        public string Hash { get; set; }

        public abstract string ToHashText();

        public void GerarHash()
        {
            using (var sha = SHA256.Create())
                Hash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(_chave + ToHashText()))).Replace("-", "").ToLowerInvariant();
        }
    }
}
