/*
 * Stores planted-forest diagnostics on the device. It creates an empty record for a property,
 * lists the pending and synced records of a user by their flags, and replaces a local record with
 * a validated copy from the API.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoMaisFlorestaPlantadaRepository : GenericRepository<educturmadiagnosticomaisflorestaplantada>
    {
        public DiagnosticoMaisFlorestaPlantadaRepository(IDatabaseHelper db) : base(db)
        {
        }

        /// <summary>
        /// Returns an unexecuted TableQuery, so the filters chained by the methods below run inside
        /// SQLite.
        /// </summary>
        public override SQLite.TableQuery<educturmadiagnosticomaisflorestaplantada> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticomaisflorestaplantada>();
            }
        }

        /// <summary>
        /// Only the property and user ids are set before insert; all other fields keep their model
        /// defaults.
        /// </summary>
        public educturmadiagnosticomaisflorestaplantada Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticopadrao = new educturmadiagnosticomaisflorestaplantada()
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };
            Incluir(diagnosticopadrao);

            return diagnosticopadrao;
        }

        public SQLite.TableQuery<educturmadiagnosticomaisflorestaplantada> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // A record is pending only when it is edited and finalized and has issincronizado
            // false.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando && c.isfinalizado && !c.issincronizado);
        }

        public SQLite.TableQuery<educturmadiagnosticomaisflorestaplantada> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Ignores iseditando, unlike the pending query.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado && c.issincronizado);
        }

        /// <summary>
        /// Stamps the local id and user on the API object, validates it, and then updates the
        /// stored row in place.
        /// </summary>
        public void Importar(educturmadiagnosticomaisflorestaplantada diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticomaisflorestaplantadaid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoFlorestasValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
