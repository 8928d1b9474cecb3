using System.Collections.Generic;
using UnityEngine;
using Model.Formula;

namespace Model.OddOneOutGame
{
	/// <summary>
	/// Find the odd one out of a 3x3 matrix of pictures
    ///  1 instance is the unique picture, 8 instances are the common picture
	/// </summary>
	public class OddOneOutGame : IGameModel
	{
        /// <summary>
        /// The index of the PICTURE TYPE withing the file list (found within the LoadPictures method)
        /// </summary>
        public int PictureTypeFileIndex { get; set; }

        /// <summary>
        /// The index of the PICTURE TYPE's unique file index
        /// </summary>
        public int UniqueFileIndex { get; set; }

        /// <summary>
        /// The index of the OddOneOUt position in the 3x3 grid. Only 1 instance of this picture is displayed
        /// </summary>
        public int UniqueGridIndex { get; set; }

        /// <summary>
        /// The index of the PICTURE TYPE's common picture file index
        /// </summary>
        public int CommonFileIndex { get; set; }

        /// <summary>
        /// The unique picture at position UniqueGridIndex
        /// </summary>
        public Sprite UniquePicture { get; set; }

        /// <summary>
        ///  The picture that will be displayed 8 out of 9 times in the grid
        /// </summary>
        public Sprite CommonPicture { get; set; } // Create 8 of these

        /// <summary>
        /// A 3x3 grid of sprites
        /// </summary>
        public Sprite[] Grid { get; set; }

        /// <summary>
        /// A list of picture file names
        /// Warning, this list must exacly represent pictures names contained within the resources path (under the PICTURE TYPE folder)
        /// </summary>
        public List<string> Pictures { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Model.OddOneOutGame.OddOneOutGame"/> class.
        /// </summary>
        public OddOneOutGame() {
            LoadPictures();

            Grid = new Sprite[9];
        }

        /// <summary>
        /// Generates a set of random indeces and assigns 9 sprites to the 9 position grid.
        /// One random grid position holds the UNIQUE odd one out picture.
        /// The remaining 8 of the 9 positions represent the common picture.
        /// the UNQIUE index and the COMMON index are guaranteed to be unique
        /// </summary>
        public void LoadNextSession()
		{
			// Random.Range with int arguments excludes the upper bound, so this picks 0 to
			// Pictures.Count - 1.
			PictureTypeFileIndex = Random.Range( 0, Pictures.Count );
			Debug.Log ("Random Picture Id: " + PictureTypeFileIndex);
			Debug.Log ("Random Picture Name: " + Pictures [PictureTypeFileIndex]);

			// The int overload of Random.Range excludes the upper bound, so both file indices fall
			// in 0..6 and each folder must hold files suffixed _0 to _6.
			UniqueFileIndex = Random.Range( 0,7 );
			CommonFileIndex = Random.Range( 0,7 );
			// Rerolls until the two indices differ so the unique picture never matches the common
			// one. With seven choices each try succeeds six times in seven.
			while( CommonFileIndex == UniqueFileIndex )
			{
				CommonFileIndex = Random.Range( 0,7 );
			}

			// Both loads read PictureTypeFileIndex and the file indices set above, so they must
			// come after them.
			LoadUniquePicture ();
			LoadCommonPicture ();

            // Range(0,9) yields 0..8, one cell of the nine-cell Grid.
            UniqueGridIndex = Random.Range(0,9);
		    // LoadGrid copies UniquePicture and CommonPicture, so it must run after both loads.
		    LoadGrid();
		}

        /// <summary>
        /// Creates 9 sprites, 1 UNIQUE and 8 COMMON
        /// </summary>
		void LoadGrid()
		{
		    for (int i = 0; i < 9; i++)
		    {
		        Grid[i] = i == UniqueGridIndex ? UniquePicture : CommonPicture;
		    }

		}

        /// <summary>
        /// Loads the unique sprite of the selected picture type
        /// </summary>
		void LoadUniquePicture()
		{
			// Builds a path of the form ObroTo/<type>/<type>_<n>. For example, "bear" with index
			// 3 gives ObroTo/bear/bear_3. The "as" cast leaves UniquePicture null when no Sprite
			// exists at that path.
			string name = string.Format("ObroTo/{0}/{0}_{1}", Pictures[PictureTypeFileIndex], UniqueFileIndex);
			UniquePicture = Resources.Load(name, typeof(Sprite)) as Sprite;

		}
        /// <summary>
        /// Load a common picture to populate 8 squures in a 3x3 grid.
        /// </summary>
		void LoadCommonPicture()
		{
			// Same path scheme as the unique picture. A missing file leaves CommonPicture null,
			// and eight grid cells then hold null.
			string name = string.Format("ObroTo/{0}/{0}_{1}", Pictures[PictureTypeFileIndex], CommonFileIndex);
			CommonPicture = Resources.Load(name, typeof(Sprite)) as Sprite;
		}

        /// <summary>
        /// Load a predefined list of pictures for the 3x3 grid to use.
        /// One of the pictures will be selected randomly to be shown in this 3x3 grid
        /// These pictures are all under the ObroTo resources folder
        /// </summary>
        void LoadPictures()
		{
			// Each name is both a folder and a file prefix under ObroTo. The count of names sets
			// the range for PictureTypeFileIndex.
			Pictures = new List<string>();
			Pictures.Add ("apple");
			Pictures.Add ("apple2");
			Pictures.Add ("bathroomstuff");
			Pictures.Add ("bear");
			Pictures.Add ("beaver");
			Pictures.Add ("bison");
			Pictures.Add ("blackcat");
			Pictures.Add ("blocks");
			Pictures.Add ("blueberries");
			Pictures.Add ("bow");
			Pictures.Add ("bow2");
			Pictures.Add ("boxkey");
			Pictures.Add ("brownbag");
			Pictures.Add ("browneggs");
			Pictures.Add ("businessman");
			Pictures.Add ("cake");
			Pictures.Add ("cash");
			Pictures.Add ("cassette");
			Pictures.Add ("cherries");
			Pictures.Add ("cherrypie");
			Pictures.Add ("coffeebeans");
			Pictures.Add ("coffeegrinder");
			Pictures.Add ("coloredjars");
			Pictures.Add ("crawdaddy");
			Pictures.Add ("cupcake1");
			Pictures.Add ("dahlia");
			Pictures.Add ("dicecup");
			Pictures.Add ("dishosomethin");
			Pictures.Add ("donkey");
			Pictures.Add ("donut2");
			Pictures.Add ("drum");
			Pictures.Add ("drums");
			Pictures.Add ("eagle");
			Pictures.Add ("elephant");
			Pictures.Add ("fire");
			Pictures.Add ("flowerhornfish");
			Pictures.Add ("flowerpot");
			Pictures.Add ("goat");
			Pictures.Add ("goldfish");
			Pictures.Add ("grapes");
			Pictures.Add ("hammer");
			Pictures.Add ("harp");
			Pictures.Add ("headphonesbig");
			Pictures.Add ("headphonessmall");
			Pictures.Add ("heartsucker1");
			Pictures.Add ("heartsucker3");
			Pictures.Add ("hourglass");
			Pictures.Add ("house");
			Pictures.Add ("jaguar");
			Pictures.Add ("jukebox");
			Pictures.Add ("kangaroo");
			Pictures.Add ("key");
			Pictures.Add ("kiwi");
			Pictures.Add ("lemon");
			Pictures.Add ("lemonade");
			Pictures.Add ("lemonadepitcher");
			Pictures.Add ("lemonbranch");
			Pictures.Add ("lime");
			Pictures.Add ("lipstick");
			Pictures.Add ("lizard");
			Pictures.Add ("maracas");
			Pictures.Add ("meerkat");
			Pictures.Add ("microscope");
			Pictures.Add ("moose");
			Pictures.Add ("moth");
			Pictures.Add ("mouseonmouse");
			Pictures.Add ("mushroom");
			Pictures.Add ("mushroom2");
			Pictures.Add ("orange");
			Pictures.Add ("orangebranch");
			Pictures.Add ("orangedaisy");
			Pictures.Add ("orca");
			Pictures.Add ("paintbrush");
			Pictures.Add ("palmtree");
			Pictures.Add ("pan");
			Pictures.Add ("paperclips");
			Pictures.Add ("parfait");
			Pictures.Add ("parrot");
			Pictures.Add ("pencilcup");
			Pictures.Add ("pepper");
			Pictures.Add ("piano");
			Pictures.Add ("pig");
			Pictures.Add ("piggyceramic");
			Pictures.Add ("pineapple");
			Pictures.Add ("pliers");
			Pictures.Add ("present");
			Pictures.Add ("primevere");
			Pictures.Add ("pterodactyl");
			Pictures.Add ("ram");
			Pictures.Add ("record");
			Pictures.Add ("robot1");
			Pictures.Add ("robot2");
			Pictures.Add ("robot3");
			Pictures.Add ("robot4");
			Pictures.Add ("robot5");
			Pictures.Add ("rocket");
			Pictures.Add ("s");
			Pictures.Add ("sandwich");
			Pictures.Add ("santahat");
			Pictures.Add ("saxophone");
			Pictures.Add ("screwdrivers");
			Pictures.Add ("seal2");
			Pictures.Add ("seaturtle");
			Pictures.Add ("shoe");
			Pictures.Add ("stegosaurus");
			Pictures.Add ("stethoscope");
			Pictures.Add ("stork");
			Pictures.Add ("syringe");
			Pictures.Add ("table");
			Pictures.Add ("tacks");
			Pictures.Add ("teddybear");
			Pictures.Add ("thermometer");
			Pictures.Add ("tomatoes");
			Pictures.Add ("toyrainbow");
			Pictures.Add ("toytruck");
			Pictures.Add ("trex");
			Pictures.Add ("tricerotops");
			Pictures.Add ("trout");
			Pictures.Add ("turtle2");
			Pictures.Add ("usb");
			Pictures.Add ("violin");
			Pictures.Add ("waterlily");
			Pictures.Add ("watermelon");
			Pictures.Add ("whisk");
			Pictures.Add ("wineglass");
			Pictures.Add ("woodbucket");
			Pictures.Add ("yarn");
		}
    }

}
