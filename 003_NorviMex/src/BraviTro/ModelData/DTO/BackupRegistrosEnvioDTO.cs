/*
 * Carries a backup upload made of four strings (build, version, identification, login), a point
 * log, event lists, one diagnostic list per production type, users and logs. Only the four strings
 * feed the hash text, joined in the order build, versao, identificacao, login. The event,
 * diagnostic, user and log lists travel with the payload but never affect the hash. The
 * diagnostic, user and log lists have internal setters, so only code in the same assembly can fill
 * them.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Models.DTO.ApiDTO;
using System.Collections.Generic;

namespace BraviTro.ModelData.DTO
{
    public class BackupRegistrosEnvioDTO : BaseGenericGeraHash
    {
        public override string ToHashText()
        {
            // No separator is used, so different splits of the same characters give equal text;
            // for example, build "1" with versao "23" matches build "12" with versao "3".
            return build + versao + identificacao + login;
        }
        public string build { get; set; }
        public string versao { get; set; }
        public string identificacao { get; set; }
        public string login { get; set; }

        public LogPontoDTO LogPonto { get; set; }

        public List<Evento> Eventos { get; set; }
        public List<EventoFoto> EventoFotos { get; set; }
        public List<EventoRegistro> EventoRegistros { get; set; }
        public List<EventoPessoa> EventoPessoas { get; set; }
        //Diagnostico
        public List<educturmadiagnostico> DiagnosticoPadrao { get; internal set; }
        public List<educturmadiagnosticobovinoculturacorte> DiagnosticoBovinoculturaCorte { get; internal set; }
        public List<educturmadiagnosticobovinoculturacortecategoria> DiagnosticoBovinoculturaCorteCategoria { get; internal set; }
        public List<educturmadiagnosticobovinoculturacortepastagem> DiagnosticoBovinoculturaCortePastagem { get; internal set; }
        public List<educturmadiagnosticobovinoculturacortebenfeitoriamaquina> DiagnosticoBovinoculturaCortaBenfeitoriaMaquina { get; internal set; }
        public List<educturmadiagnosticoleite> DiagnosticoLeite { get; internal set; }
        public List<educturmadiagnosticohorticultura> DiagnosticoHorticultura { get; internal set; }
        public List<educturmadiagnosticohorticulturaopcaoresposta> DiagnosticoHorticulturaOpcaoResposta { get; internal set; }
        public List<educturmadiagnosticohorticulturaproducaomedia> DiagnosticoHorticulturaProducaoMedia { get; internal set; }
        public List<educturmadiagnosticoovinocultura> DiagnosticoOvinocultura { get; internal set; }
        public List<educturmadiagnosticoagroindustria> DiagnosticoAgroindustria { get; internal set; }
        public List<educturmadiagnosticoapicultura> DiagnosticoApicultura { get; internal set; }
        public List<educturmadiagnosticogranjaplusavicultura> DiagnosticoGranjaPlusAvicultura { get; internal set; }
        public List<educturmadiagnosticogranjaplussuinocultura> DiagnosticoGranjaPlusSuinocultura { get; internal set; }
        public List<educturmadiagnosticomaisflorestaplantada> DiagnosticoMaisFlorestaPlantada { get; internal set; }
        public List<educturmadiagnosticopiscicultura> DiagnosticoPiscicultura { get; internal set; }
        /// <summary>
        /// Users and logs, like the diagnostic lists above, have internal setters and stay out of
        /// the hash.
        /// </summary>
        public List<Usuario> Usuario { get; internal set; }
        public List<Log4> Log { get; internal set; }
    }
}
