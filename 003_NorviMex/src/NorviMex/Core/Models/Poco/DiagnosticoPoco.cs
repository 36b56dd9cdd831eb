using GARSAREL.Framework.XamarinSQLite.Models;
using System;
using Xamarin.Forms;

namespace NorviMex.Core.Models.Poco
{
    /// <summary>
    /// Summary of a diagnostic for list display. The colour and icon are computed from the flags
    /// and the type code and are never stored.
    /// </summary>
    public class DiagnosticoPoco
    {
        /// <summary>
        /// Quem está fazendo o diagnóstico é o usuário
        /// </summary>
        public int educturmapessoapropriedadeid { get; set; }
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
        /// Data do diagnóstico
        /// </summary>
        public DateTime? datadiagnostico { get; set; }
        /// <summary>
        /// tipo
        /// </summary>
        public string tipo { get; set; }

        /// <summary>
        /// cor do evento
        /// </summary>
        public Color Cor
        {
            get
            {
                // Started but not finished shows yellow. The finished check must stay second, or a
                // finished diagnostic would also match here.
                if (isiniciado && !isfinalizado)
                    return Color.Yellow;

                // A diagnostic counts as complete only when both flags are set. A finished flag
                // without the started flag falls through to gray.
                if (isiniciado && isfinalizado)
                    return Color.Green;

                // Gray covers not started, and also the case where the finished flag is set
                // without the started flag.
                return Color.Gray;
            }
        }

        /// <summary>
        /// imagem do icone
        /// </summary>
        public string urlicone
        {
            get
            {
                // A null type or any unknown code falls to the default and shows the
                // technical-visit icon.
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
        /// Nome do Municipio
        /// </summary>
        public string nomemunicipio { get; set; }

        /// <summary>
        /// Nome Produtor
        /// </summary>
        public string nomeprodutor { get; set; }

        /// <summary>
        /// Nome Propriedade
        /// </summary>
        public string nomepropriedade { get; set; }

        /// <summary>
        /// TipoDiagnostico Enum
        /// </summary>
        public TipoDiagnosticoEnum TipoDiagnostico { get; set; }

        public enum TipoDiagnosticoEnum
        {
            /// <summary>
            /// Diagnóstico Padrão
            /// </summary>
            Padrao = 0,

            /// <summary>
            /// Bovinocultura de Corte
            /// </summary>
            BovinoculturaCorte = 1
        }
    }
}
