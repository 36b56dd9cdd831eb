/*
 * Success-flag reply returned by the generic diagnosis post in
 * DiagnosticoAgroindustriaRestfulService.
 */
namespace BraviTro.ModelData.DTO.EducTurma
{
    public class EducTurmaDiagnosticoGenericRetornoDTO
    {
        public bool IsSucesso { get; set; }
    }
}
