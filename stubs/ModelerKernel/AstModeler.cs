// Stand-in for the CAD host's solid modeler body (AstModeler) that 012 wraps. The modeler itself is
// not rebuilt: a body here is only the list of its vertices (count at byte 0, array of x, y, z
// doubles at 8), which is all that ModelerBody asks of it.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[CLSCompliant(false)]
public struct AstModeler
{
	private long m_data;
}

[CLSCompliant(false)]
public static unsafe class AstModelerKernel
{
	/// <summary>A body over the given vertices (x, y, z of each in turn), as the host's modeler makes it.</summary>
	public static AstModeler* Create(params double[] vertices)
	{
		long* body = (long*)Marshal.AllocHGlobal(32);
		for (int i = 0; i < 4; i++)
			body[i] = 0;
		*(int*)body = vertices.Length / 3;
		if (vertices.Length > 0)
		{
			IntPtr data = Marshal.AllocHGlobal(vertices.Length * sizeof(double));
			Marshal.Copy(vertices, 0, data, vertices.Length);
			*(IntPtr*)((byte*)body + 8) = data;
		}
		return (AstModeler*)body;
	}

	internal static void Destroy(AstModeler* body)
	{
		if (body == null)
			return;
		IntPtr data = *(IntPtr*)((byte*)body + 8);
		if (data != IntPtr.Zero)
			Marshal.FreeHGlobal(data);
		Marshal.FreeHGlobal((IntPtr)body);
	}

	/// <summary>Index of the vertex nearest to pt, -1 for a body without vertices or none within
	/// maxDistance (0 = any distance); the vertex goes to result.</summary>
	internal static int ClosestVertex(AstModeler* body, double* pt, double maxDistance, double* result)
	{
		int count = *(int*)body, best = -1;
		double* v = *(double**)((byte*)body + 8);
		double bestDist = maxDistance > 0 ? maxDistance : double.MaxValue;
		for (int i = 0; i < count; i++, v += 3)
		{
			double dx = v[0] - pt[0], dy = v[1] - pt[1], dz = v[2] - pt[2], d = Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (d <= bestDist)
			{
				bestDist = d;
				best = i;
				result[0] = v[0]; result[1] = v[1]; result[2] = v[2];
			}
		}
		return best;
	}
}
