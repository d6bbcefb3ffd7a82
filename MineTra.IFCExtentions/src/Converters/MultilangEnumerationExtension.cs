using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using Ac.Mui;
using MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands;
using MineTra.Wpf.Extensions.Enums;
using OrientationForm = MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

namespace MineTra.IFCExtentions.Converters {
    /// <summary>
    /// Добавляет расширение разметки, которое возвращает значения перечисления как объект, который может быть привязан к Source.
    /// </summary>
    public class MultilangEnumerationExtension : MarkupExtension {
        /// <summary>
        /// Создает новый экземпляр класса
        /// </summary>
        /// <param name="enumType">Тип перечисления для расширения разметки для работы с.</param>
        public MultilangEnumerationExtension(Type enumType) {
            if(enumType == null)
                throw new ArgumentNullException(nameof(enumType));

            EnumType = enumType;
        }

        private Type _enumType;
        /// <summary>
        /// Тип перечисления для расширения разметки для работы.
        /// </summary>
        public Type EnumType {
            get {
                return this._enumType;
            }
            private set {
                if(this._enumType == value)
                    return;

                // Nullable enum types are accepted. The underlying enum is checked and stored.
                Type enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (!enumType.IsEnum)
                    throw new ArgumentException("Type must be an Enum.");

                this._enumType = enumType;
            }
        }

        /// <summary>
        /// Возвращает текст описания для значения члена перечисления
        /// </summary>
        /// <param name="enumValue">Объект члена перечисления</param>
        /// <returns></returns>
        public string GetMultilanguageString(Object enumValue) {
            if (enumValue != null) {
                // This looks up the field by the value's name. A value with no named member, such
                // as an undefined number, has no field and yields an empty string.
                var memInfo = enumValue.GetType().GetField(enumValue.ToString());

                if (memInfo != null) {
                    // The attributes are filtered by OrientationForm.LocalizedAttribute but read
                    // as DescriptionAttribute, so the cast needs that attribute to derive from
                    // DescriptionAttribute.
                    var attributes = memInfo.GetCustomAttributes(typeof(OrientationForm.LocalizedAttribute), false);
                    // A missing or empty description falls back to the member name.
                    if (!attributes.Any() || String.IsNullOrEmpty(((DescriptionAttribute)attributes[0]).Description))
                        return enumValue.ToString();

                    return ((DescriptionAttribute)attributes[0]).Description;
                }
            }
            // A null value gives an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Когда реализовано в производном классе, возвращает объект, который предоставляется как целевое значение для свойства данного расширения разметки.
        /// </summary>
        /// <param name="serviceProvider">Поставщик услуг, который может предоставлять услуги для расширения разметки.</param>
        /// <returns>
        /// Значение, предоставленное для этого расширения разметки.
        /// </returns>
        public override Object ProvideValue(IServiceProvider serviceProvider) {
            // Members come in Enum.GetValues order, sorted by underlying value. The labels are
            // read when the markup is evaluated, so they reflect the language active at that
            // moment.
            return Enum.GetValues(EnumType)
                .Cast<Object>()
                .Select(enumValue => new EnumerationMember {
                    Value = enumValue,
                    Description = GetMultilanguageString(enumValue)
                })
                .ToArray();
        }
    }
}
