/*
 * Posts the player's score to Facebook, either through the SDK feed dialog or by opening a
 * Facebook or VK share URL in the browser. Awake fills the localized Texts and FeedProperties for
 * the language setting. Init starts FB.Init, and its completion marks the manager ready and asks
 * for the auth response. TryCallFBFeed logs in first when needed and then relies on Update polling
 * the status string, so status also serves as a small state flag. Every SDK result arrives in
 * Callback, which updates status and the last response, and the object survives scene loads.
 */
using UnityEngine;
using Facebook;
using System;
using System.Text;
using System.Collections.Generic;

	public class FacebookManager : MonoBehaviour
	{
		/// <summary>
		/// Cached singleton, found in the scene on the first access to Instance.
		/// </summary>
		private static FacebookManager _instance;
		
		private bool isInit;
		private bool IsLoggedIn;
		private Texture2D lastResponseTexture;
		
		// GUI Feed
		private string myName = "FacebookManager";
		private string status = "Ready";
		
		#region text
		/// <summary>
		/// Localized strings keyed FeedLinkName, FeedLinkCaption, Score and 1star to 3star. They
		/// are filled once in Awake and read with the indexer, so a missing key throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<string,string> Texts = new Dictionary<string,string>();
		#endregion text

		// GUI Facebook Feed
        private string FeedToId = string.Empty;
        /// <summary>
        /// Target link of the SDK feed post. BuildFBLink and BuildVKLink overwrite it with the
        /// promo address, so a CallFBFeed made after a share posts that address instead.
        /// </summary>
        private string FeedLink = "https://apps.facebook.com/coolcubes/";
        private string FeedLinkName = string.Empty;
        private string FeedLinkCaption = string.Empty;
        private string FeedLinkDescription = string.Empty;
        private string FeedPicture = "http://share-cdn.example/unity/shareImage03.jpg";
        private string FeedMediaSource = string.Empty;
        private string FeedActionName = string.Empty;
        private string FeedActionLink = string.Empty;
        private string FeedReference = string.Empty;
        private bool   IncludeFeedProperties = true;
        /// <summary>
        /// Link rows shown under the post, each key mapped to a two-item array of link text then
        /// href. Both CallFBFeed and BuildFBLink read it.
        /// </summary>
        private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
		
        // GUI FriendSelector
        public string FriendSelectorTitle = string.Empty;
        public string FriendSelectorMessage = "Derp";
        /// <summary>
        /// JSON array of filter names, passed unchanged to FB.AppRequest.
        /// </summary>
        public string FriendSelectorFilters = "[\"all\",\"app_users\",\"app_non_users\"]";
		public string FriendSelectorData = "{}";
        public string FriendSelectorExcludeIds = string.Empty;
        public string FriendSelectorMax = string.Empty;
		
        // GUI DirectRequest
        public string DirectRequestTitle = string.Empty;
        public string DirectRequestMessage = "Herp";
        private string DirectRequestTo = string.Empty;

        //GUI FBPay
        public string PayProduct = string.Empty;

        //GUI Api
        public string ApiQuery = string.Empty;
        /// <summary>
        /// Text of the latest SDK result, written by Callback.
        /// </summary>
        private string lastResponse = string.Empty;

        //GUI Style
        public GUIStyle textStyle = new GUIStyle();
        private Vector2 scrollPosition = Vector2.zero;
        private int buttonHeight = 24;
        private int mainWindowWidth = 500;
        private int mainWindowFullWidth = 530;





        public bool IsInit
        {
            get { return this.isInit; }
        }

        /// <summary>
        /// Searches the scene only while the cache is null, so a destroyed instance, which Unity
        /// compares equal to null, is searched for again on the next access.
        /// </summary>
        public static FacebookManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(FacebookManager)) as FacebookManager;
                }
                return _instance;
            }
        }
		
		
		void Awake()
		{
			Debug.Log(myName + " Awake");
			
			textStyle.alignment = TextAnchor.UpperLeft;
            textStyle.wordWrap = true;
            textStyle.padding = new RectOffset(10, 10, 10, 10);
            textStyle.stretchHeight = true;
            textStyle.stretchWidth = false;
		
			// Only French and Russian have their own texts, and any other language value falls
			// back to English. Each branch must add the same six Texts keys, because the feed and
			// share builders read them without checks.
			switch(SettingsManager.Instance.Language) {
				
			case "French":
				Texts.Add("FeedLinkName", "Joue au jeu Drateza Ice Tea ‘Cool Cubes‘");
				Texts.Add("FeedLinkCaption", "Tu penses pouvoir me battre ?");		
				Texts.Add("Score", "Je viens d’obtenir #points points au Niveau #level du chapitre #stage. ");
				Texts.Add("1star", "J’ai obtenu 1 étoile, sur le chemin de la maîtrise des ‘Cool Cube’.");
				Texts.Add("2star", "J’ai obtenu 2 étoiles, j’ai fait un super lancé!");
				Texts.Add("3star", "J’ai obtenu 3 étoiles, je suis un pro du lancé de ‘Cool Cube’!");
				
				FeedProperties.Add("Télécharger pour iOS:", 
				         	                       new string[]{"App Store", 											                            "https://itunes.apple.com/fr/app/cool-cubes/id629986834"});
				FeedProperties.Add(" Télécharger pour Android:", new string[]{"Google Play", 										"https://play.google.com/store/apps/details?id=com.fenrevan.CoolCubes"});
				break;
				
				
			case "Russian":
				Texts.Add("FeedLinkName", "Играть в Cool Cubes!");
				Texts.Add("FeedLinkCaption", "Думаешь, что сможешь побить мой рекорд?");
				Texts.Add("Score", "Я набрал #points очков на #level уровне этапа #stage. ");
				Texts.Add("1star", "Я заработал 1 звезду и скоро стану мастером ‘Cool Cubes‘.");
				Texts.Add("2star", "Я заработал 2 звезды, отличная игра!");
				Texts.Add("3star", "Я заработал 3 звезды! Я Cool Cube Про!");
				
				FeedProperties.Add("Скачать для iOS и Android", new string[]{"Cool Cubes", 										"http://www.puzzle-promo.example/"});
				break;
				
			default:
				Texts.Add("FeedLinkName", "Play Drateza Ice Tea Cool Cubes!");
				Texts.Add("FeedLinkCaption", "Do you think you can beat me?");
				Texts.Add("Score", "I just scored #points points in Level #level of Stage #stage .");
				Texts.Add("1star", "I got 1 star, on my way to mastering Cool Cubes");
				Texts.Add("2star", "I got 2 stars, had an awesome run");
				Texts.Add("3star", "I got 3 stars, I’m a Cool Cubes Pro!");
				
				FeedProperties.Add("Download for iOS", new string[]{"App Store", "https://itunes.apple.com/us/app/cool-cubes/id629986834"});
				FeedProperties.Add(" Download for Android", new string[]{"Google Play", "https://play.google.com/store/apps/details?id=com.fenrevan.CoolCubes"});
				break;
			}
			
			// Keeps this manager alive across scene loads. Awake runs once per instance, so the
			// Add calls above never meet a duplicate key in its own dictionaries.
			DontDestroyOnLoad(this);
		}
		
		public void Init()
		{
			// FB.Init is asynchronous: status is set immediately, while isInit becomes true only
			// later in OnInitComplete.
			CallFBInit();
			this.status = "FB.Init() called with " + FB.AppId;
		}
		
		#region call methods
		private void CallFBInit()
		{
			FB.Init(this.OnInitComplete, this.OnHideUnity);
			
		}

        private void OnInitComplete()
        {
            Debug.Log("FB.Init completed");
			this.isInit = true;
			// The auth state arrives in Callback, where a not-logged-in answer resets a
			// pending-login status.
			CallGetAuthResponse();
        }

        private void OnHideUnity(bool isGameShown)
        {
            Debug.Log("Is game showing? " + isGameShown);
        }

        private void CallFBLogin()
        {
            // Requests the publish_actions permission, and the login result arrives in Callback.
            FB.Login("publish_actions", this.Callback);
        }

        public void TryCallFBFeed()
        {
            // When not logged in, login starts only once, because the status string guards against
            // a second FB.Login. While that status holds, Update calls this method every frame, so
            // the feed opens on the first frame that FB.IsLoggedIn becomes true. Callback ends the
            // loop by changing status on a cancel or a failed login.
            if (!FB.IsLoggedIn)
            {
                // login first
                if (this.status != "Login called before feed")
                {
                    this.status = "Login called before feed";
                    CallFBLogin();
                }
                return;
            }
            else
            {
                try
                {
                    Debug.Log("TRY FB");
                    this.CallFBFeed();
                    // Changing status here also stops Update from calling this method again.
                    this.status = "Feed dialog called";
                }
                catch (Exception e)
                {
					// Any exception thrown while building or opening the feed, such as a missing
					// Texts key, is shown through status, which also ends the Update polling.
					status = e.Message;
					Debug.Log ("e " + e.Message);
                }
            }
        }


        private void CallFBFeed()
        {
			// Texts and the description are read at call time, so the feed always carries the
			// current score.
			FeedLinkName = Texts["FeedLinkName"];
			FeedLinkCaption = Texts["FeedLinkCaption"];
			FeedLinkDescription = GetFeedLinkDescription();
			Debug.Log("FeedLinkDescription " + FeedLinkDescription);
            Dictionary<string, string[]> properties = null;
            // When IncludeFeedProperties is false, null is passed and the post carries no link
            // rows.
            if (this.IncludeFeedProperties)
            {
                properties = this.FeedProperties;
            }
            FB.Feed(
                toId: this.FeedToId,
                link: this.FeedLink,
                linkName: this.FeedLinkName,
                linkCaption: this.FeedLinkCaption,
                linkDescription: this.FeedLinkDescription,
                picture: this.FeedPicture,
                mediaSource: this.FeedMediaSource,
                actionName: this.FeedActionName,
                actionLink: this.FeedActionLink,
                reference: this.FeedReference,
                properties: properties,
                callback: this.Callback
            );
			Debug.Log("FeedDone");
		}
		
		private string GetFeedLinkDescription() {
			
			return GetScoreString(Texts["Score"]);
		}
		
		/// <summary>
		/// Fills the #points, #stage and #level placeholders. CurrentLevel is zero-based and each
		/// stage holds 12 levels. With stage2 set and CurrentLevel 14, #level becomes 14 + 1 - 12 =
		/// 3, and in stage 1 CurrentLevel 4 gives 5. Only GUIRoot.stage2 decides the stage, not the
		/// level index.
		/// </summary>
		private string GetScoreString(string t_string) {
			
			t_string = ReplaceSymbols(t_string, "#points", ScoreManager.Instance.TotalScore.ToString());
			
			int stage = 1;
			if(GUIRoot.Instance.stage2)	
				stage = 2;
			
			t_string = ReplaceSymbols(t_string, "#stage", stage.ToString());
			t_string = ReplaceSymbols(t_string, "#level", (GameManager.CurrentLevel + 1 - (stage -1) * 12).ToString());
			
			return t_string;
			
		}

		
		private string ReplaceSymbols(string str, string oldstring, string newstring) {
			
			// Replaces every occurrence of oldstring, with the same result as string.Replace.
			var sb = new StringBuilder(str);
			sb.Replace(oldstring, newstring);
			str = sb.ToString();
			return str;
			
		}
		
		public void CallFBShare() {
			
			Application.OpenURL(BuildFBLink());
		}
		
		/// <summary>
		/// Builds a Facebook feed dialog URL from the app id and the escaped name, caption and
		/// description. The picture and redirect_uri values are appended unescaped.
		/// </summary>
		private string BuildFBLink() {
			
			FeedLinkName = Texts["FeedLinkName"];
			FeedLink = "http://www.puzzle-promo.example";
			FeedLinkCaption = Texts["FeedLinkCaption"];
			FeedLinkDescription = GetFeedLinkDescription();
			string url = string.Empty;
			url += "https://www.facebook.com/dialog/feed?";
			url += "app_id=" + FB.AppId;
			url += "&display=popup";
			url += "&name=" + WWW.EscapeURL (FeedLinkName);
			url += "&redirect_uri=https://apps.facebook.com/coolcubes/";
			url += "&caption=" + WWW.EscapeURL (Texts["FeedLinkCaption"]);
			url += "&picture=" + FeedPicture;
			url += "&description=" + WWW.EscapeURL (FeedLinkDescription);
			// FeedProperties are serialized by hand into one JSON object, each entry as
			// "key":{"text":..., "href":...}, with commas only between entries. Two entries give
			// {"A":{...},"B":{...}}, and the whole object is then URL-escaped as a single
			// parameter.
			string props = "{";
			
			int counter = 0;
			foreach(KeyValuePair<string, string[]> entry in FeedProperties) {
				
				if(counter > 0)
					props += ",";
				
				props += "\"" + entry.Key + "\":{\"text\":\"" + entry.Value[0] + "\", \"href\":\"" + entry.Value[1] + "\"}";
				
				counter ++;
			}
			
			props += "}";
			url += "&properties=" + WWW.EscapeURL (props);

			
			return url;
		}
		
		public void CallVKShare() {
			
			Application.OpenURL(BuildVKLink());
		}
		
		/// <summary>
		/// The caption has no parameter of its own here: it is appended to the description after a
		/// space, and the url and image values go in unescaped.
		/// </summary>
		private string BuildVKLink() {
			
			FeedLinkName = Texts["FeedLinkName"];
			FeedLink = "http://www.puzzle-promo.example";
			FeedLinkCaption = Texts["FeedLinkCaption"];
			FeedLinkDescription = GetFeedLinkDescription();
			string url = string.Empty;
			url += "http://vk.com/share.php?";
			
			url += "url=" + FeedLink;
			
			url += "&image=" + FeedPicture;
			url += "&title=" + WWW.EscapeURL (FeedLinkName);
			url += "&description=" + WWW.EscapeURL (FeedLinkDescription + " " + FeedLinkCaption);
			Debug.Log (" t url " + url);
			return url;
		}
		
        /// <summary>
        /// Shared by login, feed, app requests, API calls and the auth request, so it inspects
        /// result.Text by substring rather than by which call produced it.
        /// </summary>
        private void Callback(FBResult result)
        {
			FbDebug.Log("#### login result type: " + result.GetType().ToString() + " Error: " + result.Error);
			if (result.Text.Contains("cancelled")) {
				
				status = "Feed Cancelled";
			}
			
			// A not-logged-in answer while a feed waits on login resets status, which stops Update
			// from retrying the feed every frame. The test matches any text that contains both
			// substrings.
			if (result.Text.Contains("is_logged_in") && result.Text.Contains("false") && status == "Login called before feed") {
				status = "FB.Init() called with " + FB.AppId;
			}

			
            // Cleared first so that a texture from an earlier picture query never outlives a newer
            // response.
            this.lastResponseTexture = null;

            if (result.Error != null)
            {
                this.lastResponse = "Error Response:\n" + result.Error;
            }
            else if (!this.ApiQuery.Contains("/picture"))
            {
                this.lastResponse = "Success Response:\n" + result.Text;
            }
            else
            {
                this.lastResponseTexture = result.Texture;
                this.lastResponse = "Success Response:\n";
            }
        }
		
        private void CallFBPublishInstall()
        {
            FB.PublishInstall(this.PublishComplete);
        }

        private void PublishComplete(FBResult result)
        {
            Debug.Log("publish response: " + result.Text);
        }

        /// <summary>
        /// An unparsable FriendSelectorMax leaves maxRecipients null and puts the parse error in
        /// status, and the request is still sent. Exclude ids are split on commas, and an empty
        /// string sends null rather than one empty id.
        /// </summary>
        private void CallAppRequestAsFriendSelector()
        {
            int? maxRecipients = null;
            if (this.FriendSelectorMax != string.Empty)
            {
                try
                {
                    maxRecipients = Int32.Parse(this.FriendSelectorMax);
                }
                catch (Exception e)
                {
                    this.status = e.Message;
                }
            }

            string[] excludeIds = (this.FriendSelectorExcludeIds == string.Empty) ? null : this.FriendSelectorExcludeIds.Split(',');
			string filters = this.FriendSelectorFilters;
            FB.AppRequest(
                this.FriendSelectorMessage,
                filters: filters,
				excludeIds: excludeIds,
                maxRecipients: maxRecipients,
                data: this.FriendSelectorData,
                title: this.FriendSelectorTitle,
                callback: this.Callback
            );
        }
		
        private void CallAppRequestAsDirectRequest()
        {
            // Throws before any SDK call when no recipient ids are set, so callers must catch the
            // exception.
            if (this.DirectRequestTo == string.Empty)
            {
                throw new ArgumentException("\"To Comma Ids\" must be specificed", "to");
            }
            string title = this.DirectRequestTitle;
            FacebookDelegate callback = this.Callback;
            FB.AppRequest(
                this.DirectRequestMessage,
                this.DirectRequestTo.Split(','),
                string.Empty,
                null,
                null,
                string.Empty,
                title,
                callback
            );
        }
		
        private void CallFBPay()
        {
            // Always buys one unit of PayProduct.
            FB.Canvas.Pay(
                product: this.PayProduct,
                quantity: 1
            );
        }
		
        private void CallFBAPI()
        {
            // The result goes to Callback, which takes the texture branch when ApiQuery contains
            // /picture.
            FB.API(this.ApiQuery, Facebook.HttpMethod.GET, this.Callback);
        }

        private void CallGetAuthResponse()
        {
            FB.GetAuthResponse(Callback);
        }
		#endregion call methods
		
		#region unity methods

        void OnGui()
        {
            if (this.IsHorizontalLayout())
            {
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
            }
        }

		/// <summary>
		/// Polls status each frame. Only the pending-login value triggers work, and it retries
		/// TryCallFBFeed until login finishes or Callback changes status.
		/// </summary>
		private void Update() {
			
			switch(status) {
				

				case "Login called before feed":
				TryCallFBFeed();
				break;
			}
		}
		#endregion unity methods
		
		#region unity GUI methods
		
        private int TextWindowHeight
        {
            get { return Screen.height; }
        }

        private bool IsHorizontalLayout()
        {
            return true;
        }

		#endregion unity GUI methods
	}
