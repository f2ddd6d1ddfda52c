// Stand-in for the Facebook SDK for Unity (Facebook.Unity, 7.x style): there is no Facebook here. Init
// calls back at once and leaves the SDK initialized; nobody is ever logged in. Login, Graph API, app
// requests and feed shares answer on the next frame through their callbacks with an error result
// (Error set, Cancelled false, RawResult ""); LogOut and ActivateApp are accepted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public enum OGActionType { SEND, ASKFOR, TURN }

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface IGraphResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface ILoginResult : IResult { }

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	internal sealed class ErrorResult : IGraphResult, IAppRequestResult, ILoginResult, IShareResult
	{
		internal ErrorResult(string error)
		{
			Error = error;
		}

		public string Error { get; private set; }
		public string RawResult { get { return ""; } }
		public bool Cancelled { get { return false; } }
		public string PostId { get { return null; } }
	}

	public sealed class FB
	{
		const string NotLoggedIn = "Not logged in: Facebook is not available";
		static bool initialized;

		FB()
		{
		}

		public static bool IsInitialized { get { return initialized; } }

		public static bool IsLoggedIn { get { return false; } }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			initialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		public static void ActivateApp()
		{
		}

		public static void LogOut()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			Answer(callback, "Facebook login is not available");
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			Answer(callback, NotLoggedIn);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Answer(callback, NotLoggedIn);
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			Answer(callback, NotLoggedIn);
		}

		static void Answer<T>(FacebookDelegate<T> callback, string error) where T : IResult
		{
			if (callback == null)
				return;
			T result = (T)(IResult)new ErrorResult(error);
			DG.Tweening.TweenRunner.Add(new NextFrame(() => callback(result)));
		}

		/// <summary>Runs an SDK answer on the next frame, as the SDK's own answers arrive later.</summary>
		sealed class NextFrame : DG.Tweening.IFrameTween
		{
			readonly Action action;

			internal NextFrame(Action action)
			{
				this.action = action;
			}

			public bool Step(float dt)
			{
				try
				{
					action();
				}
				catch (Exception e)
				{
					Debug.LogError("Facebook callback: " + e);
				}
				return false;
			}
		}
	}
}
