/*
 * Exercises the vector helpers for several element types: push_back growth, in-order iteration,
 * distance, Tidy releasing storage, deep copying of nested vectors, and allocation failure past
 * the maximum size. Each element's first eight bytes are written and read as a long to tag it.
 */
using System;
using Xunit;

public unsafe class VectorTests
{
	[Fact]
	public void PushBackGrowsAndReadsBackInOrder()
	{
		std.vector<DrawPoint> points = default;
		// Starting from an empty vector, 303 pushes force repeated reallocation, so the values
		// must survive every move.
		for (long i = 0; i < 303; i++)
		{
			DrawPoint p;
			*(long*)&p = i;
			Module1.PushBack(&points, &p);
		}
		std._Vector_iterator<DrawPoint> it;
		Module1.Begin(&points, &it);
		for (long i = 0; i < 303; i++, Module1.IteratorIncrement(&it))
		{
			Assert.Equal(i, *(long*)Module1.IteratorDereference(&it));
		}
		Assert.Equal(303L, Module1.Distance(&points._Myfirst, &points._Mylast));
		Module1.Tidy(&points);
		Assert.True(points._Myfirst == null && points._Mylast == null && points._Myend == null);
	}

	[Fact]
	public void OutlinesKeepTheirOwnCopies()
	{
		std.vector<DrawPoint> outline = default;
		std.vector<std.vector<DrawPoint>> outlines = default;
		DrawPoint p;
		*(long*)&p = 1;
		Module1.PushBack(&outline, &p);
		// Pushing a vector stores a copy of it, so the later push and the write of 9 leave
		// outlines[0] holding just 1.
		Module1.PushBack(&outlines, &outline);
		*(long*)&p = 2;
		Module1.PushBack(&outline, &p);
		Module1.PushBack(&outlines, &outline);
		*(long*)outline._Myfirst = 9;
		Assert.Equal(1L, *(long*)outlines._Myfirst[0]._Myfirst);
		Assert.Equal(2L, Module1.Distance(&outlines._Myfirst[1]._Myfirst, &outlines._Myfirst[1]._Mylast));
		Assert.Equal(2L, *(long*)(outlines._Myfirst[1]._Myfirst + 1));
		Module1.Tidy(&outlines);
		Assert.True(outlines._Myfirst == null);
		// outline still owns its own buffer, so it needs its own Tidy.
		Module1.Tidy(&outline);
	}

	[Fact]
	public void PointNumsAndNumMapsReadBack()
	{
		std.vector<PointNum> nums = default;
		std.vector<NumMap> maps = default;
		for (long i = 0; i < 3; i++)
		{
			PointNum n;
			NumMap m;
			*(long*)&n = i;
			*(long*)&m = -i;
			Module1.PushBack(&nums, &n);
			Module1.PushBack(&maps, &m);
		}
		std._Vector_iterator<PointNum> num;
		std._Vector_iterator<NumMap> map;
		Module1.Begin(&nums, &num);
		Module1.Begin(&maps, &map);
		for (long i = 0; i < 3; i++, Module1.IteratorIncrement(&num), Module1.IteratorIncrement(&map))
		{
			Assert.Equal(i, *(long*)Module1.IteratorDereference(&num));
			Assert.Equal(-i, *(long*)Module1.IteratorDereference(&map));
		}
		Module1.Tidy(&nums);
		Module1.Tidy(&maps);
	}

	[Fact]
	public void CountPastMaxSizeFails()
	{
		ulong count = Module1.MaxSize((std.vector<DrawPoint>*)null) + 1UL;
		Assert.Throws<OutOfMemoryException>(() => { Module1.Allocate((std.km*)null, count); });
	}
}
