/*
 * Holds one educator event record for sending and builds the text to be hashed from a fixed subset
 * of its fields, overriding ToHashText from BaseGenericGeraHash.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using System;

namespace BraviTro.ModelData.DTO
{
    public class EducRelatorioEducadorRegistroEnvioDTO : BaseGenericGeraHash
    {
        public long? evfcod { get; set; }
        public string chave { get; set; }
        public int eventoregistroid { get; set; }
        public int eventoid { get; set; }
        public string tipo { get; set; }
        public string tiporegistro { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public DateTime datahoraregistro { get; set; }
        public bool issincronizado { get; set; }
        /// <summary>
        /// New records start active; since the flag is part of the hash text, it renders as True
        /// unless it is cleared.
        /// </summary>
        public bool isregistroativo { get; set; } = true;
        public string motivocancelamento { get; set; }
        public double? altitude { get; set; }
        public DateTime? datagps { get; set; }
        public bool? isfrommockprovider { get; set; }
        public string logjson { get; set; }

        /// <summary>
        /// Método para gerar o texto base do hash
        /// </summary>
        /// <returns></returns>
        public override string ToHashText()
        {
                  // Fields are joined in this order with no separator. Altitude, datagps,
                  // isfrommockprovider and logjson are left out, so changing them leaves the text
                  // unchanged. Nulls render empty, bools render as True or False, and
                  // datahoraregistro uses the current culture's default format. Example: chave "K"
                  // with ids 12 and 3 starts the text as "K123".
                  return $"{chave}" +
                         $"{eventoregistroid}" +
                         $"{eventoid}" +
                         $"{tipo}" +
                         $"{tiporegistro}" +
                         $"{latitude}" +
                         $"{longitude}" +
                         $"{datahoraregistro}" +
                         $"{issincronizado}" +
                         $"{evfcod}" +
                         $"{isregistroativo}" +
                         $"{motivocancelamento}";
         }
    }
}
