using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
internal sealed class Messages
{
	private static ResourceManager resourceManager;

	private static CultureInfo culture;

	internal Messages()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals(resourceManager, null))
		{
			resourceManager = new ResourceManager(StringResolver.GetString(543507894), typeof(Messages).Assembly);
		}
		return resourceManager;
	}

	internal static CultureInfo GetCulture()
	{
		return culture;
	}

	internal static void SetCulture(CultureInfo value)
	{
		culture = value;
	}
}
