/*
 * Checks the start-up work done by the entry point and the reference-counted lock. The assembly
 * setting runs tests one at a time, because they read and write Module1's static state.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class StartTests
{
	[Fact]
	public void LoadRanTheModuleInitializers()
	{
		Assert.Equal(ZcRx.AppRetCode.kRetOK, Module1.zcrxEntryPoint(ZcRx.AppMsgCode.kInitAppMsg, null));
		Assert.Equal(2.0 * Math.PI, Module1.twoPi, 12);
		Assert.Equal(5, Module1.exitRoutines.Count);
		Assert.True(Module1.GetStringMgr() != null && Module1.GetStringMgr() == Module1.GetStringMgr());
		Assert.Equal(2, Module1.imageStatics);
		Assert.Equal(1, Module1.gdiplusStartups);
		Assert.True(Module1.g_pPen != null);
	}

	[Fact]
	public void LockLastsWhileReferencesDo()
	{
		Module1.AddLockRef();
		Module1.AddLockRef();
		// Two references minus one leaves one, so the lock object still exists. The final release
		// below removes it, after which entering fails and the handle is null.
		Module1.ReleaseLockRef();
		Assert.True(Module1.HasLockObject());
		Assert.True(Module1.TryEnterLock());
		Assert.True(Module1.TryExitLock());
		Module1.ReleaseLockRef();
		Assert.False(Module1.HasLockObject());
		Assert.False(Module1.TryEnterLock());
		Assert.Null(Module1.GetLockHandle());
	}
}
