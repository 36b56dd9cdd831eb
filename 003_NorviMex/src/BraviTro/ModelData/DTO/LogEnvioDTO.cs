/*
 * Carries one app log entry for LogRestfulService. Its hash text combines the id, user, timestamp,
 * marker and content.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using System;

namespace BraviTro.ModelData.DTO
{
    public class LogEnvioDTO : BaseGenericGeraHash
    {
        public int applogid { get; set; }
        public int usuarioid { get; set; }
        public DateTime datahora { get; set; }
        public string marcador { get; set; }
        public string conteudo { get; set; }
        public string identificacao { get; set; }

        /// <summary>
        /// Método para gerar o texto base do hash
        /// </summary>
        /// <returns></returns>
        public override string ToHashText()
        {
            // datahora is written as 14 digits: day, month, four-digit year, then 24-hour hour,
            // minute and second. Sub-second differences therefore do not change the text.
            // identificacao is left out, and the parts have no separators.
            return $"{this.applogid}" +
                   $"{this.usuarioid}" +
                   $"{this.datahora:ddMMyyyyHHmmss}" +
                   $"{this.marcador}" +
                   $"{this.conteudo}";
        }
    }}
