using System.Runtime.InteropServices;

// The std templates that the module instantiates (MSVC's <vector>, <xtree>, <xstring>, <exception>),
// each with only the size and the fields that the module's offsets and strides read.
namespace std
{
	// vector<DrawPoint>, vector<vector<DrawPoint>>, vector<PointNum>, vector<NumMap>: first, last, end
	internal unsafe struct vector<T> where T : unmanaged { internal T* _Myfirst; internal T* _Mylast; internal T* _Myend; }

	// the vectors' compressed pairs and vector vals, in the vector's layout
	internal struct kk { internal vector<DrawPoint> _Myval2; }
	/// <summary>
	/// Each of these has its vector's layout: three pointers, 24 bytes. Size is _Mylast - _Myfirst
	/// and capacity is _Myend - _Myfirst, and all three are null before the first allocation.
	/// </summary>
	internal struct kn { internal vector<vector<DrawPoint>> _Myval2; }
	internal struct kq { internal vector<PointNum> _Myval2; }
	internal struct kt { internal vector<NumMap> _Myval2; }
	internal struct le { internal vector<DrawPoint> _Myval2; }
	internal struct lf { internal vector<vector<DrawPoint>> _Myval2; }
	internal struct lg { internal vector<PointNum> _Myval2; }
	internal struct lh { internal vector<NumMap> _Myval2; }

	// allocators
	internal struct km { }
	internal struct kl { }
	internal struct kp { }
	internal struct ko { }
	internal struct ks { }
	internal struct kr { }
	internal struct kv { }
	internal struct ku { }
	internal struct ky { }

	// vector iterators: one element pointer
	internal unsafe struct _Vector_iterator<T> where T : unmanaged { internal T* _Ptr; }
	/// <summary>
	/// An iterator is only its element pointer, so it steps by sizeof(T) and stops being valid once
	/// the vector reallocates.
	/// </summary>
	internal unsafe struct _Vector_const_iterator<T> where T : unmanaged { internal T* _Ptr; }

	// string<char> and its pairs
	internal struct kj { internal struct _Bxty { } }
	internal struct kb { }
	internal struct kf { }

	// set and map keyed by ZcDbObjectId: the head node, then the size
	internal unsafe struct adb { internal adk* _Myhead; internal ulong _Mysize; }
	/// <summary>
	/// _Mysize counts elements only; the head node is a sentinel that holds no key.
	/// </summary>
	internal unsafe struct adf { internal adp* _Myhead; internal ulong _Mysize; }

	// tree nodes: left, parent, right, colour (black 1), isnil, the value at 32
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal unsafe struct adk { internal adk* _Left; internal adk* _Parent; internal adk* _Right; internal sbyte _Color; internal sbyte _Isnil; internal ada _Myval; }
	/// <summary>
	/// Three 8-byte pointers end at 24 and colour and isnil take bytes 24 and 25. The 8-aligned
	/// value starts at 32, and 32 + 16 gives the fixed 48.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 48)]
	internal unsafe struct adp { internal adp* _Left; internal adp* _Parent; internal adp* _Right; internal sbyte _Color; internal sbyte _Isnil; internal ade _Myval; }

	// the trees' values: the key first
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ada { internal ZcDbObjectId first; }
	/// <summary>
	/// Size = 16 keeps the value at the 16 bytes the node size assumes, although only the 8-byte
	/// key is declared.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct ade { internal ZcDbObjectId first; }

	// tree vals and pairs (the head node first), comparator, node allocators
	internal unsafe struct adl { internal adk* _Myhead; }
	internal unsafe struct ado { internal adp* _Myhead; }
	/// <summary>
	/// These have the same head-then-size layout as adb and adf, so they can be read through one
	/// another.
	/// </summary>
	internal unsafe struct adm { internal adk* _Myhead; internal ulong _Mysize; }
	internal unsafe struct adq { internal adp* _Myhead; internal ulong _Mysize; }
	internal struct adn { }
	internal struct adr { }
	internal struct ads { }
	internal struct adv { }
	internal struct adw { }
	internal struct adu { }
	internal struct adx { }

	// tree iterators: one node pointer
	internal unsafe struct adt { internal adk* _Ptr; }
	internal unsafe struct ady { internal adp* _Ptr; }
	internal unsafe struct acz { internal adk* _Ptr; }
	internal unsafe struct aci { internal adk* _Ptr; }
	internal unsafe struct adc { internal adp* _Ptr; }
	internal unsafe struct acj { internal adp* _Ptr; }
	internal struct adz { }
	internal struct aeb { }

	// tags
	internal struct cy { }
	internal struct dn { }
	internal struct random_access_iterator_tag { }
	internal struct _Really_trivial_ptr_iterator_tag { }
	internal struct _Unused_parameter { }
	internal struct _Zero_then_variadic_args_t { }

	// container and iterator bases, the container proxy
	internal struct _Container_base0 { }
	internal struct _Iterator_base0 { }
	internal unsafe struct _Container_base12 { internal ot* _Myproxy; }
	internal unsafe struct _Iterator_base12 { internal ot* _Myproxy; }
	internal struct ot { }
	internal struct gd { }
	internal struct gx { }

	// exception_ptr: the exception and its reference count
	internal unsafe struct exception_ptr { internal void* _Data1; internal void* _Data2; }
}
