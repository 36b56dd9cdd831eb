/*
 * Holds one diagnostic area row: title, page, fill state, optional parameter id and a colour that
 * starts gray.
 */
using NorviMex.Core.Models.Enums;
using Xamarin.Forms;

namespace NorviMex.Core.Models.Poco
{
    public class DiagnosticoAreaPoco
    {
        public string titulo { get; set; }
        public string Page { get; set; } 
        public SituacaoPreenchimentoDiagnosticoEnum  Situacao { get; set; }
        public int? idparametro { get; set; }
        public Color Cor { get; set; } = Color.Gray;
    }
}
