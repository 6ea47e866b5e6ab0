/*
 * Declares types for use with xLua. LuaCallCSharp marks types that Lua may call into,
 * CSharpCallLua marks delegates and interfaces through which C# calls Lua functions, and
 * GCOptimize marks structs for xLua's allocation-free value passing.
 */
using UnityEngine;
using XLua;

public enum MyOperator
{
	/// <summary>
	/// Members are 0, 1 and 2 in declaration order.
	/// </summary>
	Equal=0,
	MaxAndEqual,
	MinAndEqual
}
/// <summary>
/// PackAsTable makes this struct cross into Lua as a plain table holding x and y.
/// </summary>
[GCOptimize(XLua.OptimizeFlag.PackAsTable)]
public struct PushAsTableStruct
{
	public int x;
	public int y;
}
namespace Tutorial
{
	using System;
	public struct Param1
	{
		public int x;
		public string y;
	}

	[LuaCallCSharp(XLua.GenFlag.No)]
	public interface ICalc
	{
		int add(int a, int b);
	}

	[LuaCallCSharp(XLua.GenFlag.No)]
	public enum TestEnum
	{
		E1,
		E2
	}
}

namespace XLuaTest
{
	[LuaCallCSharp(XLua.GenFlag.No)]
	[GCOptimize(XLua.OptimizeFlag.Default)]
	public struct Pedding
	{
		public byte c;
	}

	[LuaCallCSharp(XLua.GenFlag.No)]
	public enum MyEnum
	{
		E1,
		E2
	}

	[CSharpCallLua]
	public delegate int IntParam(int p);

	[CSharpCallLua]
	public delegate Vector3 Vector3Param(Vector3 p);

	[CSharpCallLua]
	public delegate decimal DecimalParam(decimal p);

	[CSharpCallLua]
	public delegate MyStruct CustomValueTypeParam(MyStruct p);


	[CSharpCallLua]
	public delegate MyEnum EnumParam(MyEnum p);

	/// <summary>
	/// Receives an array and returns nothing, so any changes must be made to the array passed in.
	/// </summary>
	[CSharpCallLua]
	public delegate void ArrayAccess(System.Array arr);

	[CSharpCallLua]
	public interface IExchanger
	{
		void exchange(System.Array arr);
	}
}
