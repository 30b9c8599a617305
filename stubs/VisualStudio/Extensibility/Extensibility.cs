// Stand-in for the Extensibility assembly that Visual Studio installs in the GAC. Visual Studio is not on this
// machine; the add-in installer only checks that an assembly of this name is in the GAC. This facade forwards
// IDTExtensibility2 and its enums to the served interop assembly (Microsoft.VisualStudio.Interop) that holds them.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(Extensibility.IDTExtensibility2))]
[assembly: TypeForwardedTo(typeof(Extensibility.ext_ConnectMode))]
[assembly: TypeForwardedTo(typeof(Extensibility.ext_DisconnectMode))]
