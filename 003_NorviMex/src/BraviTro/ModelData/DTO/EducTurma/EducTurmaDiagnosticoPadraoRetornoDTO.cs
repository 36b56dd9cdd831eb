/*
 * Success-only reply paired with EducTurmaDiagnosticoPadraoEnvioDTO.
 */
namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoPadraoRetornoDTO
    {
        public bool IsSucesso { get; set; }
    }
}
