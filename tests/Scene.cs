using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, DrapController.indexCheck, MyAdsManager...).
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace GameTests
{
	/// <summary>Each test starts from an empty world and puts the real scripts together as a scene would.</summary>
	public abstract class Scene
	{
		protected Scene ()
		{
			Host.Reset ();
			DrapController.indexCheck = 0;
			MyAdsManager.interstitial = null;
			foreach (string name in new[] { "bannerView", "numAdsShow" }) {
				FieldInfo field = typeof(MyAdsManager).GetField (name, BindingFlags.Static | BindingFlags.NonPublic);
				field.SetValue (null, name == "numAdsShow" ? (object)0 : null);
			}
		}

		/// <summary>An active object with a sprite renderer and a trigger collider, as most of the game's have.</summary>
		protected static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, bool active = true)
		{
			GameObject g = new GameObject (name) { tag = tag };
			g.AddComponent<SpriteRenderer> ();
			g.AddComponent<Collider2D> ();
			if (parent != null)
				g.transform.parent = parent.transform;
			g.SetActive (active);
			return g;
		}

		protected static Camera MainCamera ()
		{
			return Make ("Main Camera", "MainCamera").AddComponent<Camera> ();
		}

		/// <summary>An object that shows whether help was passed on to it (its IsHelp ran).</summary>
		protected static GameObject Listener (string name)
		{
			GameObject g = Make (name);
			g.AddComponent<ButtonController> ();
			return g;
		}

		protected static bool Helped (GameObject g) { return g.activeSelf && g.GetComponent<ButtonController> ().help; }

		protected static AudioSource Source (GameObject g) { return g.AddComponent<AudioSource> (); }

		/// <summary>Presses the object and moves the pointer to the point for one frame.</summary>
		protected static void Drag (object g, Vector3 to)
		{
			Send (g, "OnMouseDown");
			Input.mousePosition = to;
			Host.Frame ();
		}

		protected static void Release (object g) { Send (g, "OnMouseUp"); }

		static GameObject Of (object target) { return target as GameObject ?? ((Component)target).gameObject; }

		/// <summary>What the engine or an animation event sends by name.</summary>
		protected static void Send (object target, string message)
		{
			Of (target).SendMessage (message, SendMessageOptions.DontRequireReceiver);
		}

		protected static void Touch (object a, object b) { Host.Touch (Of (a), Of (b)); }

		protected static void Tap (object target) { Host.Tap (Of (target)); }

		protected static int State (object target) { return Of (target).GetComponent<Animator> ().GetInteger ("state"); }

		protected static void Near (Vector3 expected, Vector3 actual)
		{
			Assert.True (Math.Abs (expected.x - actual.x) < 0.01f && Math.Abs (expected.y - actual.y) < 0.01f
				&& Math.Abs (expected.z - actual.z) < 0.01f, "expected " + expected + ", was " + actual);
		}

		protected static float Alpha (GameObject g) { return g.GetComponent<SpriteRenderer> ().color.a; }

		protected static bool BannerShown ()
		{
			return ((BannerView)typeof(MyAdsManager).GetField ("bannerView", BindingFlags.Static | BindingFlags.NonPublic).GetValue (null)).shown;
		}

		/// <summary>The "LoadAdsApp" object as the first scene has it, kept across levels.</summary>
		protected static LoadRemotePolicy LoadAdsApp (string link = null, string endLink = null, string checkLink = null)
		{
			GameObject app = Make ("LoadAdsApp");
			LoadRemotePolicy policy = app.AddComponent<LoadRemotePolicy> ();
			policy.LinkServer = link;
			policy.LinkServerForEnd = endLink;
			app.AddComponent<TestConnect> ().LinkCheck = checkLink;
			app.AddComponent<LoadXmlImage> ();
			app.AddComponent<LoadAdsInApp> ();
			return policy;
		}

		/// <summary>A web server on this machine answering each path with the text given for it.</summary>
		protected sealed class Server : IDisposable
		{
			readonly HttpListener listener = new HttpListener ();
			public readonly Dictionary<string, string> texts = new Dictionary<string, string> ();
			public readonly string url;

			public Server ()
			{
				TcpListener free = new TcpListener (IPAddress.Loopback, 0);
				free.Start ();
				url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
				free.Stop ();
				listener.Prefixes.Add (url);
				listener.Start ();
				Task.Run (Serve);
			}

			async Task Serve ()
			{
				while (listener.IsListening) {
					HttpListenerContext context = await listener.GetContextAsync ();
					string text;
					context.Response.StatusCode = texts.TryGetValue (context.Request.Url.AbsolutePath.TrimStart ('/'), out text) ? 200 : 404;
					byte[] body = Encoding.UTF8.GetBytes (text ?? "");
					context.Response.OutputStream.Write (body, 0, body.Length);
					context.Response.Close ();
				}
			}

			public void Dispose () { listener.Close (); }
		}
	}
}
