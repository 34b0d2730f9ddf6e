namespace rentenix.Data.Connect
{
    /// <summary>
    /// Holds the credentials given to Init; only Login and PasswordHash are used to log in.
    /// </summary>
    class ConnectionSettings
    {
        /// <summary>
        /// Логин
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Слово для хеширования пароля
        /// </summary>
        public string Salt { get; set; }

        /// <summary>
        /// Хеш пароля
        /// </summary>
        public string PasswordHash { get; set; }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password { get; set; }

        public ConnectionSettings(string login, string psw, string salt, string pswHash)
        {
            Login = login;
            Salt = salt;
            Password = psw;
            PasswordHash = pswHash;
        }
    }
}
