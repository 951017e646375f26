// Namespaces that the library's files use without importing them.
global using System.Collections.ObjectModel;
global using System.Drawing.Printing;
global using System.IO.Abstractions;
global using System.Runtime.Serialization;
global using System.Security;
global using Microsoft.Extensions.DependencyInjection;
global using GallaTor.FastSerializer;
global using GallaTor.Hosting;
global using GallaTor.Objets.Core;
global using GallaTor.UI.Core;
