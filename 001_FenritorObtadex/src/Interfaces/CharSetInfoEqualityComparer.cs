/*
 * Stores a character set as an id and name pair. The comparer treats two pairs as equal when their
 * ids match and their names match ignoring case, so they can serve as set or dictionary keys.
 */
using System;
using System.Collections.Generic;

namespace Fenritor.Obtadex.Interfaces;

public class CharSetInfo
{
	public short Id { get; }

	public string Name { get; }

	public CharSetInfo(short id, string name)
	{
		Id = id;
		Name = name;
	}
}

public class CharSetInfoEqualityComparer : IEqualityComparer<CharSetInfo>
{
	public bool Equals(CharSetInfo x, CharSetInfo y)
	{
		// string.Compare with ignoreCase uses the current culture, which matches the
		// CurrentCultureIgnoreCase hash below, so equal items always hash alike.
		return x.Id == y.Id && string.Compare(x.Name, y.Name, true) == 0;
	}

	public int GetHashCode(CharSetInfo obj)
	{
		return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Name) ^ obj.Id.GetHashCode();
	}
}
