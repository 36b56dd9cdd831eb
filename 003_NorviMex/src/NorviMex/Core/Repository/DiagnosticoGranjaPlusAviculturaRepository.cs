/*
 * Stores poultry diagnostics locally. Iniciar inserts a blank row for an enrollment and user, the
 * two queries filter one user's rows by sync flags, and Importar validates a server copy and
 * writes it over the local row with the given id.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoGranjaPlusAviculturaRepository : GenericRepository<educturmadiagnosticogranjaplusavicultura>
    {
        public DiagnosticoGranjaPlusAviculturaRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticogranjaplusavicultura> ObterTodos()
        {
            // Only the query construction is locked. Reading the rows happens when the returned
            // TableQuery is enumerated.
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticogranjaplusavicultura>();
            }
        }

        /// <summary>
        /// The returned object is the one handed to Incluir, carrying only the enrollment and user
        /// ids plus default values.
        /// </summary>
        public educturmadiagnosticogranjaplusavicultura Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnostico = new educturmadiagnosticogranjaplusavicultura
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };

            Incluir(diagnostico);

            return diagnostico;
        }

        public TableQuery<educturmadiagnosticogranjaplusavicultura> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // A row is pending only if it is finished and still marked iseditando, with
            // issincronizado false. Missing any of the three excludes it.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando == true && c.isfinalizado == true && c.issincronizado == false);
        }

        public TableQuery<educturmadiagnosticogranjaplusavicultura> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // This query ignores iseditando and returns every row of the user that is both
            // finished and synced.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado == true && c.issincronizado == true);
        }

        /// <summary>
        /// The key is written into diagnosticogranjaplusaviculuraid, spelled as the model has it.
        /// It is set before validation and Alterar so the update lands on local row
        /// iddodiagnostico.
        /// </summary>
        public void Importar(educturmadiagnosticogranjaplusavicultura diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticogranjaplusaviculuraid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoAviculturaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
