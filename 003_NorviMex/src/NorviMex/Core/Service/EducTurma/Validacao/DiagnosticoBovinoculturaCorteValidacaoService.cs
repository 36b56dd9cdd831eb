/*
 * Measures how completely a diagnostic questionnaire entity is filled in, one screen at a time,
 * and stores a fill status per screen on the wrapped entity. Each ValidarNN method inspects the
 * Diagnostico held by the generic base class and returns one flag per required answer. ValidaTela
 * turns such an array into a SituacaoPreenchimentoDiagnosticoEnum value. Unlike the other services
 * in this folder, nothing is computed at construction: PreenchimentosGeral recomputes the stored
 * statuses on every call, so it reflects edits made to the entity after the service was built, and
 * then reports which screens are Completo.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;
using System;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    /// <summary>
    /// Binds the generic validation base to educturmadiagnosticobovinoculturacorte, so Diagnostico
    /// is typed as that entity in every check below.
    /// </summary>
    public class DiagnosticoBovinoculturaCorteValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticobovinoculturacorte>
    {
        /// <summary>
        /// Only hands the entity to the base class. No status is computed here, so the situacao_NN
        /// fields keep whatever they held until PreenchimentosGeral runs.
        /// </summary>
        public DiagnosticoBovinoculturaCorteValidacaoService(educturmadiagnosticobovinoculturacorte educturmadiagnosticobovinoculturacorte) : base(educturmadiagnosticobovinoculturacorte)
        {
        }

        /// <summary>
        /// 11.1. Qual o seu sonho de médio e longo prazo na atividade? 
        /// </summary>
        public bool[] Validar21()
        {
            // Only null is tested, so any non-null sonhodoprodutor counts as answered, even an
            // empty one.
            return new bool[]
            {
                Diagnostico.sonhodoprodutor != null,
            };
        }

        /// <summary>
        /// 10.1 O (A) senhor (a) já deixou de ter a atividade?
        /// </summary>
        public bool[] Validar20()
        {
            // Uses the same null-only test as Validar21, applied to sucessaoatividade.
            return new bool[]
            {
                Diagnostico.sucessaoatividade != null,
            };
        }

        /// <summary>
        /// Has no required answer: the array holds a single constant true, so nothing on the entity
        /// affects this screen's flags.
        /// </summary>
        public bool[] Validar19()
        {
            return new bool[]
            {
                true,
            };
        }

        /// <summary>
        /// 9.3.4. Bezerros desmamados recentemente também recebem outro alimento como suplemento ou complementar? QUAL?
        /// 9.3.5. Bezerros já desmamados e em fase de recria também recebem outro alimento como suplemento ou complementar? QUAL?
        /// 9.3.6. Bovinos em fase de engorda também recebem outro alimento como suplemento ou complementar? QUAL?
        /// </summary>
        public bool[] Validar18()
        {
            // The supplement questions listed above are not inspected; the result is the same
            // constant one-element true array as in Validar19.
            return new bool[]
            {
                true,
            };
        }

        /// <summary>
        /// 9.3.1 Qual o principal alimento?
        /// 9.3.2 Qual o principal alimento no período da seca?
        /// 9.3.3 Como faz?
        /// </summary>
        public bool[] Validar17()
        {
            // The feeding questions listed above are not inspected either; only a constant true is
            // returned.
            return new bool[]
            {
                true,
            };
        }

        public bool[] Validar16()
        {
            // HasValue accepts any stored amount, so a rendabruda12 of 0 still passes, while a
            // null desenbolso12 makes the second flag false.
            return new bool[]
            {
                Diagnostico.rendabruda12.HasValue,
                Diagnostico.desenbolso12.HasValue,
            };
        }

        /// <summary>
        /// 9.2 O senhor(a) sabe que peso deveriam ter os animais?
        /// </summary>
        public bool[] Validar15()
        {
            // There are three flags, one per stage (desmama, recria, engorda). A stage passes
            // either when its selector equals the exact text NÃO SE APLICA, or when every numeric
            // field of that stage has a value and is non-zero. Example: desmama null, idadedesmama
            // 7, pesodesmamamacho 180, pesodesmamafemea 0 gives false for the first flag because
            // the female weight is zero. The text match is exact and case-sensitive, so any other
            // spelling falls through to the numeric checks.
            return new bool[]
            {
                (Diagnostico.desmama == "NÃO SE APLICA" || (Diagnostico.idadedesmama.HasValue && Diagnostico.idadedesmama != 0 && Diagnostico.pesodesmamamacho.HasValue && Diagnostico.pesodesmamamacho != 0 && Diagnostico.pesodesmamafemea.HasValue && Diagnostico.pesodesmamafemea != 0)),
                (Diagnostico.recria == "NÃO SE APLICA" || (Diagnostico.pesorecrianachoentrada.HasValue && Diagnostico.pesorecrianachoentrada != 0 && Diagnostico.pesorecriamachosaida.HasValue && Diagnostico.pesorecriamachosaida != 0 && Diagnostico.diaspermanenciapropriedademacho.HasValue && Diagnostico.diaspermanenciapropriedademacho != 0 && Diagnostico.pesorecriafemeaentrada.HasValue && Diagnostico.pesorecriafemeaentrada != 0  && Diagnostico.pesorecriafemeasaida.HasValue && Diagnostico.pesorecriafemeasaida != 0 && Diagnostico.diaspermanenciapropriedadefemea.HasValue && Diagnostico.diaspermanenciapropriedadefemea != 0)),
                (Diagnostico.engorda == "NÃO SE APLICA" || (Diagnostico.pesoabatemachoentrada.HasValue && Diagnostico.pesoabatemachoentrada != 0 && Diagnostico.pesoabatemacho.HasValue && Diagnostico.pesoabatemacho != 0 && Diagnostico.tempomachoabateentradasaida.HasValue && Diagnostico.tempomachoabateentradasaida != 0 && Diagnostico.pesoabatefemeaentrada.HasValue && Diagnostico.pesoabatefemeaentrada != 0 && Diagnostico.pesoabatefemea.HasValue && Diagnostico.pesoabatefemea != 0 && Diagnostico.tempofemeaabateentradasaida.HasValue && Diagnostico.tempofemeaabateentradasaida != 0)),
            };
        }

        /// <summary>
        /// 9.2 Fazem algum tipo de manejo reprodutivo no rebanho?
        /// </summary>
        public bool[] Validar14()
        {
            // Returns a one-element array, so this screen depends on manejoreprodutivo alone.
            return new bool[]
            {
                Diagnostico.manejoreprodutivo != null
            };
        }

        public bool[] Validar13()
        {
            // Another screen with no inspected answer; it always returns a single true.
            return new bool[]
            {
                true,
            };
        }

        public bool[] Validar12()
        {
            // Five presence flags, in field order. Each answer only needs to be non-null; its
            // content is not examined.
            return new bool[]
            {
                Diagnostico.salbranco != null,
                Diagnostico.salmineral != null,
                Diagnostico.baixoconsumo != null,
                Diagnostico.altoconsumo != null,
                Diagnostico.concentrado != null,
            };
        }

        public bool[] Validar11()
        {
            // Passes when alimentacaosimnaostr is exactly NÃO SE APLICA, or when at least one of
            // the seven feed counts is greater than zero. Example: all counts 0 except
            // alimentacaofenodias 30 gives true; all counts 0 gives false. Zero or negative counts
            // never satisfy it.
            return new bool[]
            {
                (Diagnostico.alimentacaosimnaostr == "NÃO SE APLICA" || (Diagnostico.alimentacaocanaacucardias > 0 || Diagnostico.alimentacaocapineiradias > 0 || Diagnostico.alimentacaocapiacu > 0 || Diagnostico.alimentacaosilagemcapimdias > 0 || Diagnostico.alimentacaosilagemmilhosorgodias > 0 || Diagnostico.alimentacaofenodias > 0 || Diagnostico.alimentacaopastagemdiferidadias > 0)),
            };
        }

        public bool[] Validar10()
        {
            // Each pair is a yes/no flag and its follow-up text. Only an explicit false skips the
            // text. Any other flag value, including an unset one if the flag is nullable, requires
            // the text to be non-null and non-empty. Example: utilizaaduboquimico true with
            // utilizaaduboquimicoqual "" gives false.
            return new bool[]
            {
                Diagnostico.fazanalisesolo == false || !String.IsNullOrEmpty(Diagnostico.fezanalisesolotempo),
                Diagnostico.utilizaaduboorganico == false || !String.IsNullOrEmpty(Diagnostico.utilizaaduboorganicoqual),
                Diagnostico.utilizaaduboquimico == false || !String.IsNullOrEmpty(Diagnostico.utilizaaduboquimicoqual),
                Diagnostico.utilizadefensivoagricola == false || !String.IsNullOrEmpty(Diagnostico.utilizadefensivoagricolaqual),
                Diagnostico.utilizaaduboorganico == false || !String.IsNullOrEmpty(Diagnostico.utilizaaduboorganicoqual),
                Diagnostico.utilizaaduboorganico == false || !String.IsNullOrEmpty(Diagnostico.utilizaaduboorganicoqual),
            };
        }

       
        /// <summary>
        /// 7.1 Quais são as atividades?
        /// 7.2 Descreva o sistema de produção que o senhor adota
        /// 7.3. Participa de algum programa de melhoria da qualidade da carne?
        /// </summary>
        public bool[] Validar08()
        {
            // Three presence-only flags. Any non-null value for atividades, sistemaproducao or
            // participaoutroprograma is accepted.
            return new bool[]
            {
                Diagnostico.atividades != null,
                Diagnostico.sistemaproducao != null,
                Diagnostico.participaoutroprograma != null,
            };
        }

        /// <summary>
        /// 6.3 Na sua opinião, o senhor(a) está preparado técnica e profissionalmente para desenvolver a atividade?
        /// </summary>
        public bool[] Validar07()
        {
            // Returns three presence flags; atividades is also tested by Validar08.
            return new bool[]
            {
                Diagnostico.atividades != null,
                Diagnostico.tempodeatividade != null,
                Diagnostico.conhecimentoatividade != null,
            };
        }

        public override bool[] PreenchimentosGeral()
        {
            // The entity's situacao fields are overwritten as a side effect on every call, before
            // the summary array is read back from them.
            Diagnostico.situacao_08 = ValidaTela(Validar08());
            Diagnostico.situacao_10 = ValidaTela(Validar10());
            Diagnostico.situacao_11 = ValidaTela(Validar11());
            Diagnostico.situacao_12 = ValidaTela(Validar12());
            Diagnostico.situacao_13 = ValidaTela(Validar13());
            Diagnostico.situacao_14 = ValidaTela(Validar14());
            Diagnostico.situacao_15 = ValidaTela(Validar15());
            Diagnostico.situacao_16 = ValidaTela(Validar16());
            Diagnostico.situacao_17 = ValidaTela(Validar17());
            Diagnostico.situacao_18 = ValidaTela(Validar18());
            Diagnostico.situacao_19 = ValidaTela(Validar19());
            Diagnostico.situacao_20 = ValidaTela(Validar20());
            Diagnostico.situacao_21 = ValidaTela(Validar21());
            // Index 0 is situacao_08 and index 12 is situacao_21, following the assignment order
            // above. Reading the values back from the entity keeps the result equal to what was
            // just stored.
            return new bool[]
            {
                Diagnostico.situacao_08  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_10  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_11  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_12  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_13  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_14  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_15  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_16  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_17  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_18  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_19  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_20  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
                Diagnostico.situacao_21  == SituacaoPreenchimentoDiagnosticoEnum.Completo,
            };
        }
    }
}
