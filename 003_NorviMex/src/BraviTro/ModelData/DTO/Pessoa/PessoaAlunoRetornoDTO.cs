/*
 * Reply from PessoaAlunoResfulService.Post with two ids and a sync flag; the ids read 0 if they
 * are absent.
 */
namespace BraviTro.ModelData.DTO.Pessoa
{
    public class PessoaAlunoRetornoDTO
    {
        public int pessoaidaluno { get; set; }
        public int educturmapessoaid { get; set; }
        public bool issincronizado { get; set; }
    }
}
