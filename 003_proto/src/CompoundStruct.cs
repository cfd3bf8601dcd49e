/*
 * Describes one compound entry by its uint-backed category (Gem is 0, Material is 1), an integer
 * Id and a count.
 */
using System;

public struct CompoundData
{

	public CompoundType Type;
	public int Id;
	public int count;
};


public enum CompoundType : uint
{
	Gem = 0,
	Material,
}
