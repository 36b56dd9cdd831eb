/*
 * Flat event record combining class, course, schedule, action and location identifiers with
 * display texts and a date range; it has no hash and no logic.
 */
using System;

namespace BraviTro.ModelData.DTO
{
    public class EventoDTO
    {
        public string chave { get; set; }
        public int educturmaid { get; set; }
        public int educcursoid { get; set; }
        /// <summary>
        /// The nullable ids can tell "no value" (null) apart from 0, which the plain int ids above
        /// cannot do, because those read 0 when unset.
        /// </summary>
        public int? educturmaeducadorid { get; set; }
        public int? educturmaeducadoragendamentoid { get; set; }
        public int? educturmadiaaulaid { get; set; }
        public int? educsupervisaoacaoid { get; set; }
        public string tipoacao { get; set; }
        public string descricaoacao { get; set; }
        public string tipo { get; set; }
        public string cursodescricao { get; set; }
        public string nomepropriedade { get; set; }
        public string nomeprodutor { get; set; }
        public string nomemunicipio { get; set; }
        public string localrealizacao { get; set; }
        public string periodo { get; set; }
        /// <summary>
        /// Here evfcod is a plain long, while EducRelatorioEducadorRegistroEnvioDTO declares it
        /// long?, so copying a value from there needs a null check or .Value.
        /// </summary>
        public long evfcod { get; set; }
        public DateTime datainicio { get; set; }
        public DateTime datafim { get; set; }
        public bool ispermitecadastrarwhatsapp { get; set; }
        /// <summary>
        /// This flag reads true unless it is set otherwise, whereas ispermitecadastrarwhatsapp
        /// starts false.
        /// </summary>
        public bool ispermitecadastraraluno { get; set; } = true;
        public int? educturmapessoaid { get; set; }
        public int? educturmapessoapropriedadeid { get; set; }
        public string whatsapp { get; set; }
    }
}
