using System;
using System.Runtime.CompilerServices;
using System.Windows.Markup;

using Ac.Mui;

namespace MineTra.IFCExtentions.Converters {
    /// <summary>
    /// Расширение для локализации строк в xaml
    /// </summary>
    public class TranslateExtension : MarkupExtension {

        #region Private Fields
        /// <summary>
        /// Переменная ключа локализационного кода
        /// </summary>
        private string _key;
        /// <summary>
        /// Переменная строки значения по умолчанию
        /// </summary>
        private string _defaultValue;
        /// <summary>
        /// Переменная строки постфикса, добавляемого к значению
        /// </summary>
        private string _postfix = "";
        #endregion

        #region Public Constructors
        /// <summary>
        /// This lets XAML set Key and DefaultValue as named properties instead of constructor
        /// arguments.
        /// </summary>
        public TranslateExtension() { }
        /// <summary>
        /// Конструктор для разметки расширения
        /// </summary>
        /// <param name="key"></param>
        public TranslateExtension(string key, string defaultValue) {
            this._key = key;
            this._defaultValue = defaultValue;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Свойство ключа локализационного кода
        /// </summary>
        [ConstructorArgument("key")]
        public string Key {
            get { return this._key; }
            set { this._key = value; }
        }
        /// <summary>
        /// Свойство строки для значения по умолчанию
        /// </summary>
        [ConstructorArgument("defaultValue")]
        public string DefaultValue {
            get => _defaultValue;
            set => _defaultValue = value;
        }
        /// <summary>
        /// Свойство для постфикса добавдения
        /// </summary>
        [ConstructorArgument("postfix")]
        public string Postfix {
            get { return this._postfix; }
            set { this._postfix = value; }
        }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Возвращает локализованную строку или, если она не найдена
        /// то стоку по-умолчанию.
        /// Если так же не указана строка по-умолчанию, возвращает ключ.
        /// </summary>
        /// <param name="serviceProvider">IServiceProvider</param>
        /// <returns>Объект со значением</returns>
        public override object ProvideValue(IServiceProvider serviceProvider) {
            // Only null skips the default. An empty DefaultValue still uses the two-argument
            // lookup.
            if(_defaultValue != null) {
                // The postfix is appended after the lookup, so it is never translated. It defaults
                // to empty, so nothing is added when it is unset.
                return Localization.GetString(_key, _defaultValue) + _postfix;
            }
            // With no default given, the result for a missing key is whatever
            // Localization.GetString returns for that key.
            return Localization.GetString(_key) + _postfix;
        }
        #endregion

    }
}
