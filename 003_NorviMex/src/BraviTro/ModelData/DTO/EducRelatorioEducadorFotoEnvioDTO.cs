/*
 * Sends one photo of an educator report with its key, name, timestamp, photo ids and comment, and
 * hashes all six values.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using System;

namespace BraviTro.ModelData.DTO
{
    public class EducRelatorioEducadorFotoEnvioDTO : BaseGenericGeraHash
    {        
        public string chave { get; set; }       
        public long? evfcod { get; set; }
        public string nome { get; set; }
        public DateTime? datahorafoto { get; set; }
        public int eventofotoid { get; set; }
        public string comentariofoto { get; set; }
        public override string ToHashText()
        {
            // The hash order differs from the declaration order, and null members add nothing. The
            // nullable date goes through DateTime.ToString, which follows the current culture.
            return this.chave +
                   this.nome +
                   this.datahorafoto +
                   this.eventofotoid +
                   this.evfcod +
                   this.comentariofoto;                        
        }
    }
}
