/*
 * Carries one cattle diagnostic entry for a list, with two values derived on read: a status colour
 * from the started and finished flags, and an icon file chosen by the type code. Neither derived
 * value is stored, so each read computes it again from the current fields.
 */
using Xamarin.Forms;

namespace NorviMex.Core.Models.Poco
{
    public class DiagnosticoBovinoculturaCortePoco
    {
        public string localrealizacao { get; set; }
        public bool isiniciado { get; set; }
        public bool isfinalizado { get; set; }
        public bool issincronizado { get; set; }
        public string tipo { get; set; }
        public int? educturmapessoaid { get; set; }

        public Color Cor
        {
            get
            {
                // Finished only counts when started: a record with isfinalizado true but
                // isiniciado false still shows gray.
                if (isiniciado)
                {
                    if (isfinalizado)
                    {
                        return Color.Green;
                    }
                    return Color.Yellow;
                }
                return Color.Gray;

            }
        }
        public string urlicone
        {
            get
            {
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

        public string nomemunicipio { get; set; }
        public string nomeprodutor { get; set; }
        public string nomepropriedade { get; set; }

    }
}
