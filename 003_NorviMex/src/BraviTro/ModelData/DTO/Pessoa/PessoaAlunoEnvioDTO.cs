/*
 * Wraps a PessoaAlunoBaixarDTO with an enrollment date for PessoaAlunoResfulService.Post. The hash
 * text is the date as ddMMyyyyHHmmss (empty when it is null) followed by the wrapped object's
 * JSON.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using GARSAREL.Framework.Util.Extensions;
using System;

namespace BraviTro.ModelData.DTO.Pessoa
{
    public class PessoaAlunoEnvioDTO : BaseGenericGeraHash
    {
        public PessoaAlunoBaixarDTO EventoPessoa { get; set; }
        public DateTime? datamatricula { get; set; }

        public override string ToHashText()
        {
            return $"{this.datamatricula:ddMMyyyyHHmmss}" +
                   $"{this.EventoPessoa.ToJson()}";
        }
    }
}
