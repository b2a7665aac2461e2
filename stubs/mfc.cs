using System;
using System.Runtime.InteropServices;

// Stand-in for the MFC classes and exports that the module uses. A GDI object wrapper holds its handle;
// a DC holds the pen selected into it.
internal struct CObject { }
internal struct CArchive { }
internal struct CDumpContext { }

internal unsafe struct CGdiObject { internal void* m_hObject; }
internal unsafe struct CPen { internal void* m_hObject; }
internal unsafe struct CBrush { internal void* m_hObject; }
internal unsafe struct CRgn { internal void* m_hObject; }

internal unsafe struct CDC { internal CPen* m_pPen; }

internal struct CRect { internal tagRECT rect; }

internal partial class Module1
{
	// CGdiObject::Attach: nonzero when attached, 0 for a null handle
	internal static unsafe int GdiObjectAttach(CGdiObject* self, void* hObject)
	{
		if (hObject == null)
		{
			return 0;
		}
		self->m_hObject = hObject;
		return 1;
	}

	// CGdiObject::DeleteObject: deletes the attached object and clears the handle; 0 when none
	internal static unsafe int GdiObjectDelete(CGdiObject* self)
	{
		void* hObject = self->m_hObject;
		if (hObject == null)
		{
			return 0;
		}
		self->m_hObject = null;
		return DeleteObject(hObject);
	}

	// CDC::SelectObject(CPen*): selects the pen and answers the one it replaced; a null pen selects nothing
	internal static unsafe CPen* DCSelectObject(CDC* self, CPen* pPen)
	{
		if (pPen == null)
		{
			return null;
		}
		CPen* old = self->m_pPen;
		// Only the pointer is stored, unlike MFC, which makes the Win32 SelectObject call on the
		// DC.
		self->m_pPen = pPen;
		return old;
	}

	internal static void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	internal static void AfxThrowOleException(int sc)
	{
		throw new COMException(null, sc);
	}
}
