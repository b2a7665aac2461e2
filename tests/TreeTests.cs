/*
 * Builds small binary trees by hand under the head sentinel that InitSetHead and InitMapHead set
 * up, then checks find, begin and iterator steps. Ids are bare numbers cast to ZcDbStub*, so their
 * order is the pointer order 0x10 < 0x20 < 0x30. A missing key, or a step past the last node,
 * yields the head.
 */
using System.Runtime.InteropServices;
using Xunit;

public unsafe class TreeTests
{
	// links ids 0x20 (root), 0x10 (left) and 0x30 (right) under an empty tree's head
	private static void LinkThree(std.adk* head)
	{
		std.adk* root = Node(head, 0x20), left = Node(head, 0x10), right = Node(head, 0x30);
		root->_Left = left;
		root->_Right = right;
		left->_Parent = right->_Parent = root;
		root->_Parent = head;
		// The head's parent holds the root, and its left and right hold the smallest and largest
		// nodes.
		head->_Parent = root;
		head->_Left = left;
		head->_Right = right;
	}

	private static std.adk* Node(std.adk* head, long stub)
	{
		// This is a zeroed 48-byte node whose child links point at head, which serves as the empty
		// leaf.
		std.adk* node = (std.adk*)NativeMemory.AllocZeroed(48);
		node->_Left = node->_Right = head;
		node->_Myval.first.mId = (ZcDbStub*)stub;
		return node;
	}

	private static ZcDbObjectId Id(long stub)
	{
		return new ZcDbObjectId { mId = (ZcDbStub*)stub };
	}

	[Fact]
	public void SetFindsAndStepsInIdOrder()
	{
		std.adb set = default;
		Module1.InitSetHead((std.adm*)&set);
		ZcDbObjectId key = Id(0x20);
		std.acz it;
		Assert.True(Module1.SetFind(&set, &it, &key)->_Ptr == set._Myhead);
		LinkThree(set._Myhead);
		foreach (long stub in new long[] { 0x10, 0x20, 0x30 })
		{
			key = Id(stub);
			Assert.True(Module1.SetFind(&set, &it, &key)->_Ptr->_Myval.first.mId == key.mId);
		}
		Assert.True(Module1.SetBegin(&set, &it)->_Ptr->_Myval.first.mId == (ZcDbStub*)0x10);
		key = Id(0x25);
		// 0x25 falls between the nodes, so find ends at the head, which is the end position.
		Assert.True(Module1.SetFind(&set, &it, &key)->_Ptr == set._Myhead);
		key = Id(0x10);
		Module1.SetFind(&set, &it, &key);
		Assert.True(Module1.IncrementSetIterator(&it)->_Ptr->_Myval.first.mId == (ZcDbStub*)0x20);
		Assert.True(Module1.StepSetIterator(&it)->_Ptr->_Myval.first.mId == (ZcDbStub*)0x30);
		Assert.True(Module1.IncrementSetIterator(&it)->_Ptr == set._Myhead);
	}

	[Fact]
	public void MapFindsAndStepsInIdOrder()
	{
		std.adf map = default;
		Module1.InitMapHead((std.adq*)&map);
		std.adp* head = map._Myhead;
		Assert.True(head->_Left == head && head->_Parent == head && head->_Right == head && head->_Color == 1 && head->_Isnil == 1);
		// The map head is cast so that LinkThree can reuse the set's node layout for the links and
		// the key.
		LinkThree((std.adk*)head);
		ZcDbObjectId key = Id(0x05);
		std.adc it;
		Assert.True(Module1.MapBegin(&map, &it)->_Ptr->_Myval.first.mId == (ZcDbStub*)0x10);
		Assert.True(Module1.MapFind(&map, &it, &key)->_Ptr == head);
		key = Id(0x20);
		Assert.True(Module1.MapFind(&map, &it, &key)->_Ptr->_Myval.first.mId == key.mId);
		Assert.True(Module1.StepMapIterator(&it)->_Ptr->_Myval.first.mId == (ZcDbStub*)0x30);
		Assert.True(Module1.StepMapIterator(&it)->_Ptr == head);
	}
}
