using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class Resources
{
	private static CultureInfo culture;

	private static ResourceManager resourceManager;

	internal Resources()
	{
	}

	internal static CultureInfo GetCulture()
	{
		return culture;
	}

	internal static void SetCulture(CultureInfo value)
	{
		culture = value;
	}

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(resourceManager, null))
		{
			resourceManager = new ResourceManager(StringResolver.GetString(543507523), typeof(Resources).Assembly);
		}
		return resourceManager;
	}
}
