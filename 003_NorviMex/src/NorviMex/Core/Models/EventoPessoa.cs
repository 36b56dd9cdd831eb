/*
 * Holds one student record for a class in the SQLite table EventoPessoa and converts it to and
 * from PessoaAlunoBaixarDTO. The DTO constructor copies the personal, address and profile fields
 * and marks the record as started but not finished. The reverse method copies the same set back
 * out. Fields that exist only on the device are neither read from nor written to the DTO: the
 * local key, datamatricula, ispreinscrito, the three situacao values and the state flags.
 */
using BraviTro.ModelData.DTO.Pessoa;
using SQLite;
using System;
namespace NorviMex.Core.Models
{
    [Table("EventoPessoa")]
    public class EventoPessoa
    {
        /// <summary>
        /// sqlite-net needs a parameterless constructor to create objects when it reads rows back.
        /// </summary>
        public EventoPessoa()
        {
        }
        /// <summary>
        /// The record starts with isiniciado true and isfinalizado false. issincronizado stays
        /// false and eventopessoaid stays 0, so inserting the object lets SQLite assign its key.
        /// </summary>
        public EventoPessoa(PessoaAlunoBaixarDTO pessoaAlunoEnvioDTO)
        {
            this.educturmaprematriculaid = pessoaAlunoEnvioDTO.educturmaprematriculaid;
            this.pessoaidaluno = pessoaAlunoEnvioDTO.pessoaidaluno;
            this.nome = pessoaAlunoEnvioDTO.nome;
            this.cpfcnpj = pessoaAlunoEnvioDTO.cpfcnpj;
            this.nomesocial = pessoaAlunoEnvioDTO.nomesocial;
            this.datanascimento = pessoaAlunoEnvioDTO.datanascimento;
            this.sexo = pessoaAlunoEnvioDTO.sexo;
            this.estadocivil = pessoaAlunoEnvioDTO.estadocivil;
            this.naturalidade = pessoaAlunoEnvioDTO.naturalidade;
            this.naturalidadeuf = pessoaAlunoEnvioDTO.naturalidadeuf;
            this.nacionalidade = pessoaAlunoEnvioDTO.nacionalidade;
            this.nacionalidadeoutra = pessoaAlunoEnvioDTO.nacionalidadeoutra;
            this.nomepai = pessoaAlunoEnvioDTO.nomepai;
            this.nomemae = pessoaAlunoEnvioDTO.nomemae;
            this.telefonecelular = pessoaAlunoEnvioDTO.telefonecelular;
            this.telefoneresidencial = pessoaAlunoEnvioDTO.telefoneresidencial;
            this.email1 = pessoaAlunoEnvioDTO.email1;
            this.estuda = pessoaAlunoEnvioDTO.estuda;
            this.trabalha = pessoaAlunoEnvioDTO.trabalha;
            this.tipoentidadeorigem = pessoaAlunoEnvioDTO.tipoentidadeorigem;
            this.cep = pessoaAlunoEnvioDTO.cep;
            this.uf = pessoaAlunoEnvioDTO.uf;
            this.municipioid = pessoaAlunoEnvioDTO.municipioid;
            this.logradouro = pessoaAlunoEnvioDTO.logradouro;
            this.numero = pessoaAlunoEnvioDTO.numero;
            this.complemento = pessoaAlunoEnvioDTO.complemento;
            this.bairro = pessoaAlunoEnvioDTO.bairro;
            this.admescolaridadeid = pessoaAlunoEnvioDTO.admescolaridadeid;
            this.admsituacaotrabalhoid = pessoaAlunoEnvioDTO.admsituacaotrabalhoid;
            this.admrendafamiliarid = pessoaAlunoEnvioDTO.admrendafamiliarid;
            this.admportadordeficienciaid = pessoaAlunoEnvioDTO.admportadordeficienciaid;
            this.admetniaid = pessoaAlunoEnvioDTO.admetniaid;
            this.educturmaid = pessoaAlunoEnvioDTO.educturmaid;
            this.pessoaidinstrutor = pessoaAlunoEnvioDTO.pessoaidinstrutor;
            this.isiniciado = true;
            this.isfinalizado = false;
        }
        /// <summary>
        /// Builds a new DTO from the stored values, using the same field set the constructor reads,
        /// so a record built from a DTO converts back to matching values. The entity itself is not
        /// changed, and the flags and situacao values are not carried over.
        /// </summary>
        public PessoaAlunoBaixarDTO ToPessoaAlunoBaixarDTO()
        {
            return new PessoaAlunoBaixarDTO
            {
                educturmaprematriculaid = educturmaprematriculaid,
                pessoaidaluno = pessoaidaluno,
                nome = nome,
                cpfcnpj = cpfcnpj,
                educturmaid = educturmaid,
                pessoaidinstrutor = pessoaidinstrutor,
                nomesocial = nomesocial,
                datanascimento = datanascimento,
                sexo = sexo,
                estadocivil = estadocivil,
                naturalidade = naturalidade,
                naturalidadeuf = naturalidadeuf,
                nacionalidade = nacionalidade,
                nacionalidadeoutra = nacionalidadeoutra,
                nomepai = nomepai,
                nomemae = nomemae,
                telefonecelular = telefonecelular,
                telefoneresidencial = telefoneresidencial,
                email1 = email1,
                estuda = estuda,
                trabalha = trabalha,
                tipoentidadeorigem = tipoentidadeorigem,
                cep = cep,
                uf = uf,
                municipioid = municipioid,
                logradouro = logradouro,
                numero = numero,
                complemento = complemento,
                bairro = bairro,
                admescolaridadeid = admescolaridadeid,
                admsituacaotrabalhoid = admsituacaotrabalhoid,
                admrendafamiliarid = admrendafamiliarid,
                admportadordeficienciaid = admportadordeficienciaid,
                admetniaid = admetniaid
            };
        }

        /// <summary>
        /// The local autoincrement key is stored in column id and is separate from
        /// educturmaprematriculaid and pessoaidaluno, which come from the DTO.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int eventopessoaid { get; set; }
        public int educturmaprematriculaid { get; set; }
        /// <summary>
        /// pessoaidaluno is nullable while educturmaprematriculaid is not, so a record can be
        /// stored without a student person id.
        /// </summary>
        public int? pessoaidaluno { get; set; }
        public string nome { get; set; }
        public string cpfcnpj { get; set; }
        public string nomesocial { get; set; }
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
        /// <summary>
        /// These two are plain ints, so they read as 0 rather than NULL when never set.
        /// </summary>
        public int pessoaidinstrutor { get; set; }
        public int educturmaid { get; set; }
        public DateTime? datamatricula { get; set; }
        public bool ispreinscrito { get; set; }
        /// <summary>
        /// These have no initializer and start at the enum's zero value, unlike the diagnostic
        /// model, where each situacao field starts at Pendente.
        /// </summary>
        public Enums.SituacaoPreenchimentoDiagnosticoEnum situacao_01 { get; set; }
        public Enums.SituacaoPreenchimentoDiagnosticoEnum situacao_02 { get; set; }
        public Enums.SituacaoPreenchimentoDiagnosticoEnum situacao_03 { get; set; }
        /// <summary>
        /// The DTO constructor sets these to started and not finished, and ToPessoaAlunoBaixarDTO
        /// ignores all three.
        /// </summary>
        public bool isiniciado { get; set; }
        public bool isfinalizado { get; set; }
        public bool issincronizado { get; set; }
    }
}
