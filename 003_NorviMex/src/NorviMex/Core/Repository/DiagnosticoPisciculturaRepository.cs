/*
 * Stores fish-farming diagnostics on the device. It creates an empty record per property, lists
 * the user's records pending sync or already synced by their flags, and replaces a local record
 * with a validated API copy.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoPisciculturaRepository : GenericRepository<educturmadiagnosticopiscicultura>
    {
        public DiagnosticoPisciculturaRepository(IDatabaseHelper db) : base(db)
        {
        }

        /// <summary>
        /// Deferred TableQuery; filters added later are applied by SQLite.
        /// </summary>
        public override SQLite.TableQuery<educturmadiagnosticopiscicultura> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticopiscicultura>();
            }
        }


        /// <summary>
        /// Inserts a record with only the property and user ids set.
        /// </summary>
        public educturmadiagnosticopiscicultura Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticopadrao = new educturmadiagnosticopiscicultura()
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };
            Incluir(diagnosticopadrao);

            return diagnosticopadrao;
        }

        public SQLite.TableQuery<educturmadiagnosticopiscicultura> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // Pending requires iseditando and isfinalizado both true and issincronizado false for
            // this user.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando && c.isfinalizado && !c.issincronizado);
        }

        public SQLite.TableQuery<educturmadiagnosticopiscicultura> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Ignores iseditando; a record only needs to be finalized and synced.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado && c.issincronizado);
        }

        /// <summary>
        /// Internal, so only code in the same assembly can call it. It sets the local id and user,
        /// validates, then updates.
        /// </summary>
        internal void Importar(educturmadiagnosticopiscicultura diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticopisciculturaid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoPisciculturaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
