/*
 * Stores general diagnostics on the device and gives a per-property summary of diagnostic state
 * for a user. Cadastrar stamps a timestamp before insert, and Importar updates a local record with
 * a validated copy from the API. The sync queries follow the same flags as the other diagnostic
 * repositories but add a property check.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoPadraoRepository : GenericRepository<educturmadiagnostico>
    {
        public DiagnosticoPadraoRepository(IDatabaseHelper db) : base(db)
        {
        }
        /// <summary>
        /// Returns a deferred TableQuery that the filter methods extend.
        /// </summary>
        public override SQLite.TableQuery<educturmadiagnostico> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnostico>();
            }
        }


        public SQLite.TableQuery<educturmadiagnostico> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // Differs from the other diagnostic repositories: the record must also be linked to a
            // property, with educturmapessoapropriedadeid not null and greater than zero. A
            // finalized, edited, unsynced record with no property is left out.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando && c.educturmapessoapropriedadeid != null && c.educturmapessoapropriedadeid > 0 && c.isfinalizado && !c.issincronizado);
        }

        public SQLite.TableQuery<educturmadiagnostico> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Has no property check, so synced records are listed even without a property id.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado && c.issincronizado);
        }


        /// <summary>
        /// Sets auditoriadatahora from the device's local clock on each call, overwriting any value
        /// the caller set.
        /// </summary>
        public void Cadastrar(educturmadiagnostico diagnosticopadrao)
        {
            diagnosticopadrao.auditoriadatahora = DateTime.Now;
            Incluir(diagnosticopadrao);
        }

        /// <summary>
        /// Lists every active property of the user with the state of its diagnostic. The LEFT JOIN
        /// keeps properties that have no diagnostic, and IFNULL turns their missing flags into 0. A
        /// property with no diagnostic therefore comes back with a null date and isiniciado,
        /// isfinalizado and issincronizado all 0. The "?" placeholder is bound to usuarioid.
        /// </summary>
        public List<DiagnosticoPoco> ObterTodasPropriedades(int usuarioid)
        {
            var sql = @"SELECT DISTINCT
pr.educturmapessoapropriedadeid,
pr.nomemunicipio,
pr.nomeprodutor,
pr.nomepropriedade,
dp.datadiagnostico,
IFNULL(dp.isiniciado, 0) isiniciado,
IFNULL(dp.isfinalizado, 0) isfinalizado,
IFNULL(dp.issincronizado, 0) issincronizado
FROM Propriedade pr 
LEFT JOIN evento e ON e.educturmapessoapropriedadeid = pr.educturmapessoapropriedadeid AND e.chave LIKE 'ETEAID%' AND e.educturmapessoaid IS NOT NULL
LEFT JOIN educturmadiagnostico dp ON dp.educturmapessoapropriedadeid = pr.educturmapessoapropriedadeid
WHERE pr.usuarioid = ? AND pr.isativo = 1
group by 
pr.educturmapessoapropriedadeid,
pr.nomemunicipio,
pr.nomeprodutor,
pr.nomepropriedade,
dp.datadiagnostico,
dp.isiniciado,
dp.isfinalizado,
dp.issincronizado
ORDER BY e.nomeprodutor";

            return this.SqlQuery<DiagnosticoPoco>(sql, usuarioid);
        }

        /// <summary>
        /// Assigns the local id and user and validates the object before Alterar writes it over the
        /// existing row.
        /// </summary>
        public void Importar(educturmadiagnostico diagnosticoApi, int iddodiagnostico, int usuarioid)
        {
            diagnosticoApi.diagnosticopadraoid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioid;

            new DiagnosticoPadraoValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
