using System.Collections.Generic;

using EnvDTE;
using EnvDTE80;

using Branovex.SonicFileFinder;

namespace Branovex.SonicFileFinder
{
	/// <summary>
	/// A named list type for function data, so members can use one nameable type.
	/// </summary>
	public class ProjectItemFunctionDataList : List<ProjectItemFunctionData>
	{
	}
}
