/*
 * Keeps the logged-in user's profile and session data as static properties backed by persistent
 * plugin settings, except the password, which is kept in Xamarin.Essentials SecureStorage. Montar
 * writes everything from a login response, Limpar erases most of it, and IsExiste treats a stored
 * name plus password as an authenticated user. PushAtualizar depends on IsExiste, and setting
 * PushTokenAtual raises that flag again.
 */
using BraviTro.ModelData.DTO;
using Microsoft.IdentityModel.Tokens;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.IdentityModel.Tokens.Jwt;
using Xamarin.Essentials;

namespace NorviMex.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Pessoa
    {
        /// <summary>
        /// Looked up on every access, so each property reads and writes the current settings store
        /// directly, with no caching in this class.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        public static string Nome {
            get => AppSettings.GetValueOrDefault(nameof(Nome), null);
            set => AppSettings.AddOrUpdateValue(nameof(Nome), value);
        }

        public static string Imagem {
            get => AppSettings.GetValueOrDefault(nameof(Imagem), null);
            set => AppSettings.AddOrUpdateValue(nameof(Imagem), value);
        }

        public static string Login {
            get => AppSettings.GetValueOrDefault(nameof(Login), null);
            set => AppSettings.AddOrUpdateValue(nameof(Login), value);
        }

        public static string Senha {
            get
            {
                // Blocks on the async SecureStorage call; a value already in secure storage wins
                // over any plain setting.
                var senha = SecureStorage.GetAsync(nameof(Senha)).GetAwaiter().GetResult();
                // Moves a password saved in plain settings: it is read once, deleted from settings
                // and copied into secure storage, so later reads find it there.
                if (senha == null && AppSettings.Contains(nameof(Senha)))
                {
                    senha = AppSettings.GetValueOrDefault(nameof(Senha), null);
                    AppSettings.Remove(nameof(Senha));
                    if (senha != null)
                        SecureStorage.SetAsync(nameof(Senha), senha).GetAwaiter().GetResult();
                }
                return senha;
            }
            set
            {
                if (value == null)
                    SecureStorage.Remove(nameof(Senha));
                else
                    SecureStorage.SetAsync(nameof(Senha), value).GetAwaiter().GetResult();
                // Runs for null and non-null values alike, so no plain-text copy survives a write.
                AppSettings.Remove(nameof(Senha));
            }
        }

        public static int PessoaId {
            get => AppSettings.GetValueOrDefault(nameof(PessoaId), 0);
            set => AppSettings.AddOrUpdateValue(nameof(PessoaId), value);
        }

        public static string Tipo {
            get => AppSettings.GetValueOrDefault(nameof(Tipo), null);
            set => AppSettings.AddOrUpdateValue(nameof(Tipo), value);
        }

        public static int UsuarioId {
            get => AppSettings.GetValueOrDefault(nameof(UsuarioId), 0);
            set => AppSettings.AddOrUpdateValue(nameof(UsuarioId), value);
        }

        public static string Identificacao {
            // Uses a string key instead of nameof, so the stored key is exactly this literal
            // whatever the property is called; only Montar sets it.
            get => AppSettings.GetValueOrDefault("Identificao", null);
            private set => AppSettings.AddOrUpdateValue("Identificao", value);
        }

        public static DateTime DataAutenticacao {
            // With nothing stored this reads as today's date, not DateTime.MinValue as the token
            // expiry does.
            get => AppSettings.GetValueOrDefault(nameof(DataAutenticacao), DateTime.Today);
            private set => AppSettings.AddOrUpdateValue(nameof(DataAutenticacao), value);
        }

        public static string JwtToken
        {
            get => AppSettings.GetValueOrDefault("Token", null);
            set => AppSettings.AddOrUpdateValue("Token", value);
        }

        /// <summary>
        /// Data de expiração do token de autenticação
        /// </summary>
        public static DateTime JwtDataExpiracaoToken {
            get => AppSettings.GetValueOrDefault("DataExpiracaoToken", DateTime.MinValue);
            set => AppSettings.AddOrUpdateValue("DataExpiracaoToken", value);
        }

        public static string PushTokenAtual
        {
            get => AppSettings.GetValueOrDefault("PushToken", null);
            set
            {
                AppSettings.AddOrUpdateValue("PushToken", value);
                // Any write, even of the same token again, marks push data as needing an update.
                PushAtualizar = true;
            }
        }
           
        public static bool PushAtualizar
        {
            // True only while IsExiste holds and the stored flag is "1" or absent; the flag is
            // kept as the string "1" or "0".
            get => IsExiste() && AppSettings.GetValueOrDefault("PushAtualizar", "1") == "1";
            set => AppSettings.AddOrUpdateValue("PushAtualizar", value ? "1" : "0");
        }

        /// <summary>
        /// Grava os dados obtidos no login web
        /// </summary>
        internal static void Montar(UsuarioLoginRetornoDTO instancia, string senha, string identificacao)
        {
            Nome = instancia.nome;
            // Gives "instrutora" when sexo is "F" and "instrutor" for any other value, including
            // null.
            Imagem = "instrutor" + (instancia.sexo == "F" ? "a" : "");
            Login = instancia.login;
            Senha = senha;
            PessoaId = instancia.pessoaid;
            Tipo = instancia.tipo;
            UsuarioId = instancia.usuarioid;
            DataAutenticacao = instancia.DataAutenticacao;
            Identificacao = identificacao;
            // Cleared at login, so only a later push token write sets it again.
            PushAtualizar = false;
            JwtToken = instancia.Token;
            Core.Models.Config.JwtToken = instancia.Token;
            var handler = new JwtSecurityTokenHandler();
            // ReadToken parses without checking the signature and throws on a malformed token,
            // leaving the properties above already written. ValidTo is the token's exp claim as a
            // UTC DateTime.
            JwtDataExpiracaoToken = handler.ReadToken(instancia.Token).ValidTo;
        }

        /// <summary>
        /// Remove os dados obtidos no login web
        /// </summary>
        internal static void Limpar()
        {
            // Login, Identificacao, DataAutenticacao, the token expiry and the push keys stay in
            // place; Senha is removed from both stores so its migration path cannot bring it back.
            AppSettings.Remove(nameof(Nome));
            AppSettings.Remove(nameof(Senha));
            SecureStorage.Remove(nameof(Senha));
            AppSettings.Remove(nameof(Imagem));
            AppSettings.Remove(nameof(PessoaId));
            AppSettings.Remove(nameof(Tipo));
            AppSettings.Remove(nameof(UsuarioId));
            AppSettings.Remove("Token");
        }

        /// <summary>
        /// Verifica se o usuario já está autenticado
        /// </summary>
        /// <returns>
        /// Retorna true caso o nome e a senha esteja preenchidos
        /// </returns>
        public static bool IsExiste()
        {
            // Reading Senha here can move a plain-text password into secure storage as a side
            // effect.
            return Nome != null && Senha != null;
        }
    }
}
