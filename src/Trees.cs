// The module's set (std.adb) and map (std.adf) keyed by ZcDbObjectId, as MSVC's <xtree> instantiates them:
// head node, find, and the iterators' step in key order. The map's nodes are laid out as the set's.
internal partial class Module1
{
	// the head node: left, parent and right at itself, black, isnil
	internal static unsafe std.adk* NewHeadNode(std.adm* b)
	{
		std.adk* head = AllocateSetNodes((std.adu*)b, 1UL);
		head->_Left = head->_Parent = head->_Right = head;
		head->_Color = head->_Isnil = 1;
		return head;
	}

	internal static unsafe std.adp* NewHeadNode(std.adq* b)
	{
		// The map's nodes are allocated by the map but worked on through the set's node layout.
		std.adk* head = (std.adk*)AllocateMapNodes((std.adx*)b, 1UL);
		head->_Left = head->_Parent = head->_Right = head;
		head->_Color = head->_Isnil = 1;
		return (std.adp*)head;
	}

	// find: the lower bound from the root; the node whose key is neither less nor greater than _Keyval, else the head
	internal static unsafe std.adk* FindInTree<TTree>(TTree* tree, std.adk* head, ZcDbObjectId* _Keyval, delegate*<TTree*, ZcDbObjectId*, ZcDbObjectId*, bool> keyLess) where TTree : unmanaged
	{
		std.adk* bound = head;
		// In an empty tree the root is the head itself, so the loop never runs and the head is
		// answered.
		for (std.adk* node = head->_Parent; node->_Isnil == 0;)
		{
			if (keyLess(tree, &node->_Myval.first, _Keyval))
			{
				node = node->_Right;
			}
			else
			{
				bound = node;
				node = node->_Left;
			}
		}
		// bound is the first node not less than the key, so it matches only when the key is not
		// less than it either; in keys 3, 5, 8, finding 4 stops at 5 and answers the head.
		return (bound->_Isnil == 0 && !keyLess(tree, _Keyval, &bound->_Myval.first)) ? bound : head;
	}

	internal static unsafe std.adk* FindNode(std.adb* b, ZcDbObjectId* _Keyval)
	{
		return FindInTree(b, b->_Myhead, _Keyval, &SetKeyLess);
	}

	internal static unsafe std.adp* FindNode(std.adf* b, ZcDbObjectId* _Keyval)
	{
		return (std.adp*)FindInTree(b, (std.adk*)b->_Myhead, _Keyval, &MapKeyLess);
	}

	// ++: the leftmost node of the right subtree, else up until coming from a left child
	internal static unsafe void IncrementTreeIterator(std.adt* b)
	{
		std.adk* node = b->_Ptr;
		if (node->_Right->_Isnil == 0)
		{
			for (node = node->_Right; node->_Left->_Isnil == 0; node = node->_Left)
			{
			}
		}
		else
		{
			// Past the last node the climb reaches the root, whose parent is the head, so the
			// iterator lands on the head, the end.
			while (node->_Parent->_Isnil == 0 && node == node->_Parent->_Right)
			{
				node = node->_Parent;
			}
			node = node->_Parent;
		}
		b->_Ptr = node;
	}

	internal static unsafe void IncrementTreeIterator(std.ady* b)
	{
		IncrementTreeIterator((std.adt*)b);
	}
}
