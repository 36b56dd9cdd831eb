/*
 * Holds one local log line in the SQLite table Log4 and turns it into a LogEnvioDTO for sending.
 */
using BraviTro.ModelData.DTO;
using SQLite;
using System;
namespace NorviMex.Core.Models
{
    [Table("Log4")]
    public class Log4
    {
        [PrimaryKey, AutoIncrement, Column("id")]
        public int logid { get; set; }
        public DateTime datahora { get; set; } = DateTime.Now;
        public string marcador { get; set; }
        public string conteudo { get; set; }
        public int usuarioid { get; set; }
        public bool issincronizado { get; set; }
        public LogEnvioDTO ToLogEnvioDTO(string identificacao, int usuarioid)
        {
            var log = new LogEnvioDTO
            {
                datahora = datahora,
                marcador = marcador,
                conteudo = conteudo,
            };
            // A stored usuarioid of 0 falls back to the caller's value. For example, stored 0 with
            // argument 42 gives 42, while stored 7 keeps 7.
            log.usuarioid = this.usuarioid == 0 ? usuarioid : this.usuarioid;
            log.identificacao = identificacao;
            // This is called only after every field, including identificacao and usuarioid, has
            // been assigned.
            log.GerarHash();
            return log;
        }
    }
}
