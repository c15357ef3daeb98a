/*
 * Wraps a CardInputsBase object held in unmanaged memory inside a disposable managed class. The
 * constructor allocates the memory and initializes the object in place, and each public method
 * then forwards its call through m_ptr. Native strings are copied into managed strings before they
 * are returned. Dispose and the finalizer both destroy the native object and free its memory, but
 * only Dispose clears the pointer and suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace CLInterface
{
	//////////////////////////////////////
	//
	// CardInputs
	//
	//////////////////////////////////////

	public class CardInputs : IDisposable
	{
		private unsafe CardInputsBase* m_ptr;

		public unsafe CardInputs()
		{
			// Initialize builds the native object inside this 88-byte block, and its return value
			// becomes m_ptr.
			CardInputsBase* temp = (CardInputsBase*)Marshal.AllocHGlobal(88).ToPointer();
			bool constructed = false;
			CardInputsBase* created;
			try
			{
				if (temp != null)
				{
					created = temp->Initialize();
				}
				else
				{
					created = null;
				}
				constructed = true;
			}
			finally
			{
				// If Initialize throws, constructed stays false and the block is freed here so it
				// does not leak; on success m_ptr owns the block.
				if (!constructed)
				{
					Marshal.FreeHGlobal((IntPtr)temp);
				}
			}
			m_ptr = created;
		}

		private unsafe void FinalizeNative()
		{
			CardInputsBase* native = m_ptr;
			if (native != null)
			{
				native->Destroy();
				Marshal.FreeHGlobal((IntPtr)native);
			}
		}

		private unsafe void DestroyNative()
		{
			CardInputsBase* native = m_ptr;
			if (native != null)
			{
				native->Destroy();
				Marshal.FreeHGlobal((IntPtr)native);
			}
			// Clearing the pointer makes a second Dispose call skip the native cleanup instead of
			// freeing the same block twice.
			m_ptr = null;
		}

		public unsafe void nbSimulations_set(int i_)
		{
			m_ptr->set_nbSimulations(i_);
		}

		public unsafe void table_push_back(int card1_, int card2_, int card3_, int card4_, int card5_)
		{
			m_ptr->table_push_back(card1_, card2_, card3_, card4_, card5_);
		}

		public unsafe void players_push_back([MarshalAs(UnmanagedType.U1)] bool active_, int card1_, int card2_)
		{
			m_ptr->players_push_back(active_, card1_, card2_);
		}

		public unsafe double calculateGain()
		{
			return m_ptr->calculateGain();
		}

		public unsafe double getProbaWin(int i_)
		{
			return m_ptr->getProbaWin(i_);
		}

		public unsafe double getProbaWinFull(int i_, int j_)
		{
			return m_ptr->getProbaWinFull(i_, j_);
		}

		public unsafe string getProbaWinFullString(int i_)
		{
			// The returned native character buffer is copied into a new managed string.
			return new string(m_ptr->getProbaWinFullString(i_));
		}

		public unsafe string error()
		{
			return new string(m_ptr->error());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isError()
		{
			// Any nonzero m_error counts as an error.
			return m_ptr->m_error != 0;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit Dispose path nulls m_ptr; the finalizer path frees the object
			// without clearing the pointer.
			if (disposing)
			{
				DestroyNative();
			}
			else
			{
				FinalizeNative();
			}
		}

		~CardInputs()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// The native object is already released, so suppressing finalization stops the
			// finalizer from running FinalizeNative on it later.
			GC.SuppressFinalize(this);
		}
	}
}
