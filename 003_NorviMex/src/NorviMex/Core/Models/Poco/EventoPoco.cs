using NorviMex.Core.Models.Enums;
using GARSAREL.Framework.Util.Util.Date;
using GARSAREL.Framework.XamarinSQLite.Models;
using System;
using Xamarin.Forms;

namespace NorviMex.Core.Models.Poco
{
    /// <summary>
    /// Poco EventoPoco
    /// </summary>
    public class EventoPoco
    {
        /// <summary>
        /// Construtor de Inicialização
        /// </summary>
        public EventoPoco()
        {
        }

        /// <summary>
        /// Construtor ao montar a lista
        /// </summary>
        /// <param name="evento"></param>
        /// <param name="qtdefotos"></param>
        /// <param name="qtdecheckin"></param>
        public EventoPoco(Evento evento, int qtdefotos, int qtdecheckin)
        {
            // Copies the fields from the stored event. The photo and check-in counts come from the
            // caller instead, and issincronizado is not copied, so it stays false.
            chave = evento.chave;
            eventoid = evento.eventoid;
            evfcod = evento.evfcod;
            tituloevento = evento.tituloevento;
            nomemunicipio = evento.nomemunicipio;
            datainicio = evento.datainicio;
            datafim = evento.datafim;
            nomeprodutor = evento.nomeprodutor;
            nomepropriedade = evento.nomepropriedade;
            localrealizacao = evento.localrealizacao;
            this.qtdefotos = qtdefotos;
            this.qtdecheckin = qtdecheckin;
            tipo = evento.tipo;
            isiniciado = evento.isiniciado;
            isfinalizado = evento.isfinalizado;
            educturmaid = evento.educturmaid;
        }

        /// <summary>
        /// Chave do evento
        /// </summary>
        public string chave { get; set; }

        /// <summary>
        /// Código do Evento
        /// </summary>
        public int eventoid { get; set; }

        /// <summary>
        /// String para busca do evento EVFCOD
        /// </summary>
        public long evfcod { get; set; }

        /// <summary>
        /// Titulo do evento
        /// </summary>
        public string tituloevento { get; set; }

        /// <summary>
        /// Nome do Municipio
        /// </summary>
        public string nomemunicipio { get; set; }

        /// <summary>
        /// Data de Inicio
        /// </summary>
        public DateTime datainicio { get; set; }

        /// <summary>
        /// Data de Fim
        /// </summary>
        public DateTime datafim { get; set; }

        /// <summary>
        /// Nome Produtor
        /// </summary>
        public string nomeprodutor { get; set; }

        /// <summary>
        /// Nome Propriedade
        /// </summary>
        public string nomepropriedade { get; set; }

        /// <summary>
        /// Local de Realizacao
        /// </summary>
        public string localrealizacao { get; set; }

        /// <summary>
        /// Quantidade de fotos
        /// </summary>
        public int qtdefotos { get; set; }

        /// <summary>
        /// Quantidade de registros de checkin
        /// </summary>
        public int qtdecheckin { get; set; }

        /// <summary>
        /// tipo
        /// </summary>
        public string tipo { get; set; }

        /// <summary>
        /// iniciado
        /// </summary>
        public bool isiniciado { get; set; }

        /// <summary>
        /// finalizado
        /// </summary>
        public bool isfinalizado { get; set; }

        /// <summary>
        /// sincronizado
        /// </summary>
        public bool issincronizado { get; set; }

        /// <summary>
        /// se possui fotos
        /// </summary>
        public bool ispossuifoto => qtdefotos > 0;

        /// <summary>
        /// se possui checkin
        /// </summary>
        public bool ispossuicheckin => qtdecheckin > 0;

        /// <summary>
        /// Retorna cor dos botoes conforme data
        /// </summary>
        public Color corevento
        {
            // The order of the checks matters. The started and finished flags take precedence over
            // the date comparison.
            get
            {
                // An event that is in progress shows red. Note that DiagnosticoPoco uses yellow
                // for the same state.
                if (isiniciado && !isfinalizado)
                    return Color.Red;
                // Green only when both flags are set. A finished flag without the started flag
                // falls through to the date checks.
                if (isiniciado && isfinalizado)
                    return Color.Green;

                // For events that have not started: gray while the end date is still ahead, using
                // local time. Once datafim has passed, the event shows black.
                if (DateTime.Now < datafim)
                    return Color.Gray;

                // Black means the event was not started and its end time has already passed, for
                // example when datafim was yesterday at 18:00.
                return Color.Black;
            }
        }

        /// <summary>
        /// periodo
        /// </summary>
        public string periodo
        {
            get
            {
                // Only the calendar day is compared, so 08:00 to 17:00 on the same day prints a
                // single date, such as "05/03/2024".
                if (datainicio.Date == datafim.Date)
                {
                    return $"{datainicio:dd/MM/yyyy}";

                }

                // Within the same year the year is left out, giving for example "De 28/02 a
                // 02/03".
                if (datainicio.Year == datafim.Year)
                {
                    return $"De {datainicio:dd/MM} a {datafim:dd/MM}";
                }

                // When the period crosses a year boundary, both years are shown: "De 30/12/2023 a
                // 02/01/2024".
                return $"De {datainicio:dd/MM/yyyy} a {datafim:dd/MM/yyyy}";
            }
        }

        /// <summary>
        /// imagem do icone
        /// </summary>
        public string urlicone
        {
            get
            {
                // A null type or any code other than "A" or "E" falls to the technical-visit icon.
                switch (tipo)
                {
                    case "A":
                        return "agenda_acao.png";

                    case "E":
                        return "agenda_evento.png";

                    default:
                        return "agenda_visita_tecnica.png";
                }
            }
        }

        /// <summary>
        /// imagem do indicador de fotos
        /// </summary>
        public string imgpossuifoto =>
            ispossuifoto ? "photo_camera.png" : "photo_camera_cinza.png";

        /// <summary>
        /// imagem do indicador de checkin
        /// </summary>
        public string imgpossuicheckin =>
            ispossuicheckin ? "place.png" : "place_cinza.png";

        /// <summary>
        /// Nome do Produtor ou o Local de Realização
        /// </summary>
        public string nomeprodutoroulocalrealizacao =>
            nomeprodutor == "" ? localrealizacao : nomeprodutor;

        /// <summary>
        /// Id do Curso Turma de educ
        /// </summary>
        public int? educturmaid { get; set; }

    }
}
