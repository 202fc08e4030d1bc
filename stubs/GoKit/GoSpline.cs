// Stand-in for the GoKit tween library: GoSpline, a path of straight segments read from StreamingAssets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class GoSpline
{
	List<Vector3> nodes = new List<Vector3>();
	float length;

	public GoSpline(string name)
	{
		foreach (var line in File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, name + ".asset")))
		{
			var v = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (v.Length == 3)
				nodes.Add(new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture)));
		}
		for (int i = 1; i < nodes.Count; i++)
			length += Vector3.Distance(nodes[i - 1], nodes[i]);
	}

	// The point at fraction t of the path's length.
	internal Vector3 getPoint(float t)
	{
		float d = t * length;
		for (int i = 1; i < nodes.Count; i++)
		{
			float seg = Vector3.Distance(nodes[i - 1], nodes[i]);
			if (d < seg)
				return Vector3.Lerp(nodes[i - 1], nodes[i], d / seg);
			d -= seg;
		}
		return nodes[nodes.Count - 1];
	}
}
