/*
 * Holds the display data for one menu entry: text fields, an optional note with its own visibility
 * flag, and a Xamarin.Forms color.
 */
using Xamarin.Forms;

namespace NorviMex.Core.Models
{
    public class AppMenuItem
    {
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string Icone { get; set; }
        public string Caminho { get; set; }
        public string Observacao { get; set; }
        public bool IsObservacaoVisivel { get; set; }
        public Color Cor { get; set; }
    }
}
