/*
 * Cover-flow entry for an episode. A click loads the scene at build index indexEpisodio
 * asynchronously. createPrefab instead loads the prefab named nome_episodio from Resources, adds
 * it under parent with NGUITools.AddChild and passes it to NavigationView.PushDisableView;
 * loadAsset and DownloadAndCache do the same from an asset bundle in StreamingAssets. Start must
 * find the NavigationView before any of these run, and once createPrefab has run, OnEnable
 * destroys the stored instance whenever the object is enabled again.
 */
using UnityEngine;
using System.Collections;
using System.IO;

namespace ca.NorsaVik.CoverFlow
{

    public class Preview : MonoBehaviour
    {

        private string basePath = string.Empty;

        public int indexEpisodio;

		public string nome_episodio;

        private string AssetName;

        private GameObject prefab;

        private UnityEngine.Object ep;

        AssetBundle bundle;
        public GameObject parent;


        private NavigationView nav;



        // Use this for initialization
        public void OnEnable()
        {
            // ep is set only by createPrefab, so nothing is cleaned up before that has run; ep is
            // never cleared, so every later enable repeats this block.
            if (ep)
            {
                Debug.Log(prefab);
                Destroy(prefab );
                prefab = null;
                Resources.UnloadUnusedAssets();

                System.GC.Collect();

                Resources.UnloadUnusedAssets();

                Debug.Log(prefab);
                Debug.Log(prefab);
            }



        }



        public void Start() {
            nav = GameObject.FindGameObjectWithTag("NavigationView").GetComponent<NavigationView>();

        }






       

        void Update()
        {
        }

        void OnClick()
        {

            // LoadLevelAsync with only an index replaces the current scene instead of adding to
            // it.
            Application.LoadLevelAsync(indexEpisodio);

        }

        public void createPrefab() {
            ep = Resources.Load(nome_episodio);
			// AddChild instantiates ep under parent, and nav, set in Start, then receives the new
			// instance.
			prefab = NGUITools.AddChild(parent, ep as GameObject);
			nav.PushDisableView(prefab);
			
		}

		
		
        IEnumerator loadAsset()
        {
            Debug.Log("loadasset");
            string filePath = Path.Combine(Application.streamingAssetsPath, "ep1.unity3d");
           
            Debug.Log(filePath);
			WWW www = new WWW("file://"+filePath);
            yield return www;



            GameObject prefab = NGUITools.AddChild(parent, www.assetBundle.mainAsset as GameObject);


            nav.PushDisableView(prefab);

           
        }

        IEnumerator DownloadAndCache()
        {

            
            Debug.Log("DOwnloadAndCache");
   

         

            // Wait for the Caching system to be ready
            while (!Caching.ready)
                yield return null;
            basePath = "file://";


            string filePath = basePath + Path.Combine(Application.streamingAssetsPath, "ep1-android.unity3d");

            Debug.Log(filePath);
            // Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
            using (WWW www = WWW.LoadFromCacheOrDownload(filePath, 1))
            {
               
                yield return www;
                // A load error throws, which ends the coroutine before anything is instantiated.
                if (www.error != null)
                    throw new System.Exception("WWW download had an error:" + www.error);
                Debug.Log(www.error);
                bundle = www.assetBundle;
              
                if (AssetName == null)
                    prefab = NGUITools.AddChild(parent, www.assetBundle.mainAsset as GameObject);
                else
                    prefab = NGUITools.AddChild(parent, bundle.Load(AssetName) as GameObject);
                

                nav.PushDisableView(prefab);
                 
           
            }



        }




    }
}
