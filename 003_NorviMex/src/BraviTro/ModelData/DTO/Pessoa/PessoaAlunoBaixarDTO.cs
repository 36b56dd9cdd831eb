/*
 * Holds a student's personal, contact, address and socio-demographic data for a class, and is
 * nested in PessoaAlunoEnvioDTO. Its hash text uses only three of its fields.
 */
using NorviMex.Core.Models.DTO.ApiDTO;
using System;

namespace BraviTro.ModelData.DTO.Pessoa
{
    public class PessoaAlunoBaixarDTO : BaseGenericGeraHash
    {
        public int educturmaprematriculaid { get; set; }
        /// <summary>
        /// pessoaidaluno is nullable, while educturmaid and pessoaidinstrutor are plain ints that
        /// read 0 when they are not set.
        /// </summary>
        public int? pessoaidaluno { get; set; }
        public string nome { get; set; }
        public string cpfcnpj { get; set; }
        public int educturmaid { get; set; }
        public int pessoaidinstrutor { get; set; }
        public string nomesocial { get; set; }
        /// <summary>
        /// A null birth date and any of the nullable code ids below are not part of the hash text,
        /// so they never affect it.
        /// </summary>
        public DateTime? datanascimento { get; set; }
        public string sexo { get; set; }
        public int? estadocivil { get; set; }
        public string naturalidade { get; set; }
        public string naturalidadeuf { get; set; }
        public string nacionalidade { get; set; }
        public string nacionalidadeoutra { get; set; }
        public string nomepai { get; set; }
        public string nomemae { get; set; }
        public string telefonecelular { get; set; }
        public string telefoneresidencial { get; set; }
        public string email1 { get; set; }
        public string estuda { get; set; }
        public string trabalha { get; set; }
        public int? tipoentidadeorigem { get; set; }
        public string cep { get; set; }
        public string uf { get; set; }
        public int? municipioid { get; set; }
        public string logradouro { get; set; }
        public string numero { get; set; }
        public string complemento { get; set; }
        public string bairro { get; set; }
        public int? admescolaridadeid { get; set; }
        public int? admsituacaotrabalhoid { get; set; }
        public int? admrendafamiliarid { get; set; }
        public int? admportadordeficienciaid { get; set; }
        public int? admetniaid { get; set; }

        public override string ToHashText()
        {
            // Only educturmaprematriculaid, nome and cpfcnpj enter the text, with no separators,
            // so editing the address, phones or any other field leaves it unchanged. Example: id
            // 17, nome "N" and cpfcnpj "123" give "17N123".
            return $"{this.educturmaprematriculaid}" +
                   $"{this.nome}" +
                   $"{this.cpfcnpj}";
        }
    }
}
