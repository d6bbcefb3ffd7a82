using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

// Общие сведения о сборке предоставляются следующим
// набором атрибутов. Измените значения этих атрибутов,
// чтобы изменить общие сведения, связанные со сборкой.
[assembly: AssemblyTitle("AddInInfo")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("AddInInfo")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: CLSCompliant(false)]


[assembly: ThemeInfo(
 ResourceDictionaryLocation.None, //where theme specific resource dictionaries 
						//(used if a resource is not found in the page, 
						// or application resource dictionaries)
 ResourceDictionaryLocation.SourceAssembly //where the generic resource dictionary is located
						//(used if a resource is not found in the page, 
						// app, or any theme specific resource dictionaries)
)]


// Сведения о версии для сборки предоставляются следующими
// 4 значениями:
//
//      Основной номер версии
//      Дополнительный номер версии 
//      Номер сборки
//      Редакция
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
