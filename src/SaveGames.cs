using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace DCypher
{
    public class SaveGames
    {
        /////////////////////////////
        /// SEARCH AND FIND FILE
        /////////////////////////////
        // the below method searches the directory given for the set up file
        // the DirPath is the path of the directory to search

        public static void SearchForSetUpFile(string DirPath)
        {
            // Cleared first, so a SETUP found in an earlier search does not stay true when this
            // directory lacks it.
            GamePublicVariables.setUpFound = false;
            DirectoryInfo dir = new DirectoryInfo(DirPath);
            // Throws DirectoryNotFoundException when DirPath does not exist, and the flag is
            // already false by then.
            FileInfo[] files = dir.GetFiles("*.*");
            // for all files in the directory
            foreach (FileInfo file in files) 
            {
                // This is an exact, case-sensitive match on the whole name, so "setup" or
                // "SETUP.xml" is not found.
                if (file.Name == "SETUP")
                {
                    GamePublicVariables.setUpFound = true;
                }
            }
        }


        /////////////////////////////
        /// SAVE CURRENT SET UP
        /////////////////////////////
        // the below method saves the current game set up to the storageDevice already obtained from user
        public static void SaveSetUp(StorageDevice storageDevice)
        {
            if (storageDevice.IsConnected)
            {
                // Only these three settings are stored, and any other game variable is not saved.
                SetUpData data = new SetUpData();
                data.showTimer = GamePublicVariables.showTimer;
                data.sfxVolume = GamePublicVariables.sfxVolume; 
                data.musicVolume = GamePublicVariables.musicVolume; 

                // open the game's storage container to save into
                StorageContainer container = storageDevice.OpenContainer(GamePublicVariables.sgContainerName);
                
                // create string of full file path ready for saving
                string filename = Path.Combine(container.Path, GamePublicVariables.loadFileName);
                // now save the file and serialise it, so that it can be loaded back later
                FileStream stream = File.Open(filename, FileMode.Create);
                XmlSerializer Serialize = new XmlSerializer(typeof(SetUpData));
                // The file was opened with FileMode.Create, so an earlier SETUP is replaced whole,
                // not appended to.
                Serialize.Serialize(stream, data);
                stream.Close();

                // having completed writing to the container, it should be closed
                container.Dispose();
                // wait for the container to flag isDisposed "true"
                while (!container.IsDisposed)
                { }
                // This is set only after the container reports disposed. With no device connected
                // it is left unchanged and storageDeviceDisconnected is set instead.
                GamePublicVariables.saveSetUpComplete = true;
            }
            else
            {
                // set Boolean flag to show nothing has been written to the storage device
                GamePublicVariables.storageDeviceDisconnected = true;
            }
        }


        /////////////////////////////
        /// LOAD LAST SET UP
        /////////////////////////////
        // the below method loads the previous game set up from the storageDevice already obtained from user
        public static void LoadSetUp(StorageDevice storageDevice)
        {
            if (storageDevice.IsConnected)
            {
                // open the game's storage container to load from
                StorageContainer container = storageDevice.OpenContainer(GamePublicVariables.sgContainerName);

                // create string of full file path ready for loading
                string filename = Path.Combine(container.Path, GamePublicVariables.loadFileName);

                // A missing file leaves the current settings untouched and does not set
                // loadSetUpComplete.
                if (File.Exists(filename))
                {
                    SetUpData data = new SetUpData();
                    // the file exists, so now get the stored settings and load back into the game ready for use
                    FileStream readStream = File.Open(filename, FileMode.Open);
                    XmlSerializer Serialize = new XmlSerializer(typeof(SetUpData));
                    data = (SetUpData)Serialize.Deserialize(readStream);
                    readStream.Close();
                    container.Dispose();

                    // pass back the loaded values as set...
                    GamePublicVariables.showTimer = data.showTimer;
                    GamePublicVariables.sfxVolume = data.sfxVolume;
                    GamePublicVariables.musicVolume = data.musicVolume;
                    GamePublicVariables.loadSetUpComplete = true;
                }
                container.Dispose();
            }
            else
            {   // set Boolean flag to show nothing has been read from the storage device
                GamePublicVariables.storageDeviceDisconnected = true;
            }
            // wait for the file to been read...
            while (!GamePublicVariables.loadSetUpComplete && !GamePublicVariables.storageDeviceDisconnected) 
            { }
        }

        
        /////////////////////////////
        /// LOAD HIGH SCORE TABLE
        /////////////////////////////
        // the below method loads the player ID and high score values from the storageDevice already obtained from user
        public static void LoadHighScores(StorageDevice storageDevice)
        {
            // reset the in game variables so there should be no errors should something go wrong when loading from a file...
            for (int i = 0; i < 10; ++i)
            {
                // Blanked before anything is read, so a missing file or one that fails to
                // deserialize leaves an empty table rather than old scores.
                GamePublicVariables.playerID[i] = "---";
                GamePublicVariables.highScore[i] = 0;
            }
            // highScorePrefix is used as the whole file name, with nothing added, so it must name
            // the wanted table (such as HS4ColourNoDuplicate) before each call.
            if (storageDevice.IsConnected)
            {
                // open the game's storage container to load from
                StorageContainer container = storageDevice.OpenContainer(GamePublicVariables.sgContainerName);
                 // create string of full file path ready for loading
                string filename = Path.Combine(container.Path, GamePublicVariables.highScorePrefix);
                // check to see if the file does actually exist...
                if (File.Exists(filename))
                {
                    // create Structure object used for saving and loading highSCore record
                    HighScoreData data = new HighScoreData();
                    data.playerID = new string[10];  // must set up array size...
                    data.highScore = new int[10];    // else error!
                    // the file exists, so now get the stored player details and high scores ready for the game screen to display
                    FileStream readStream = File.Open(filename, FileMode.Open);
                    XmlSerializer Serialize = new XmlSerializer(typeof(HighScoreData));
                    // The loop below reads entries 0 to 9 of both arrays from the file, so a
                    // stored table with fewer entries throws IndexOutOfRangeException.
                    data = (HighScoreData)Serialize.Deserialize(readStream);
                    readStream.Close();
                    container.Dispose();

                    // load score data back into game vars, resetting entries that were never used
                    for (int i = 0; i < 10; ++i)
                    {   
                        // load back the players name
                        if (data.playerID[i] != "---")
                        {
                            // A null name read from the file is not "---", so it is copied as
                            // null.
                            GamePublicVariables.playerID[i] = data.playerID[i];
                        }
                        else // else data not saved as never used so reset game value
                        { GamePublicVariables.playerID[i] = "---"; GamePublicVariables.highScore[i] = 0; }

                        // load back the high score
                        if (data.highScore[i] != 0)
                        {
                            // The score check runs after the name check, so a slot stored as "---"
                            // with a non-zero score still gets that score.
                            GamePublicVariables.highScore[i] = data.highScore[i];
                        }
                        else // else data not saved as never used so reset game value
                        { GamePublicVariables.highScore[i] = 0; }
                    }
                 
                    // tell game data has been loaded
                    GamePublicVariables.loadReadComplete = true;
                }
                else // the HighScoreFile does not exist so blank fill and write it to make it
                {  
                    // create structure object used for saving and loading highSCore record
                    HighScoreData data = new HighScoreData();
                    data.playerID = new string[10];  // must set up array size...
                    data.highScore = new int[10];    // else error!
                    // set values back to zero these will be written to the file next
                    for (int i = 0; i < 10; ++i)
                    {
                        // The blank table is written to the file so the next load finds one, and
                        // the game values are blanked the same way.
                        data.playerID[i] = "---";
                        GamePublicVariables.playerID[i] = "---";
                        data.highScore[i] = 0;
                        GamePublicVariables.highScore[i] = 0;
                    }               
                    // now save the data and serialise it
                    FileStream stream = File.Open(filename, FileMode.Create);
                    XmlSerializer Serialize = new XmlSerializer(typeof(HighScoreData));
                    Serialize.Serialize(stream, data);
                    stream.Close();
                    container.Dispose();
                    // tell game data has been loaded
                    GamePublicVariables.loadReadComplete = true;
                }
                container.Dispose();
            }
            else
            {
                // set Boolean flag to show nothing has been read from the storage device
                GamePublicVariables.storageDeviceDisconnected = true;
            }
        }


        /////////////////////////////
        /// SAVE HIGH SCORE TABLE
        /////////////////////////////
        // the below method saves the player ID and high score records to the storageDevice already obtained from user
        public static void SaveHighScores(StorageDevice storageDevice)
        {
            if (storageDevice.IsConnected)
            {
                // This is false while the file is written and set true again only after the
                // container is disposed.
                GamePublicVariables.loadReadComplete = false;   // new values to be placed in file, so may be loaded back again...
                HighScoreData data = new HighScoreData();
                data.playerID = new string[10];
                data.highScore = new int[10];
                // Copies the first 10 entries, so the game arrays must hold at least 10.
                for (int i = 0; i < 10; ++i)
                {
                    data.playerID[i] = GamePublicVariables.playerID[i];
                    data.highScore[i] = GamePublicVariables.highScore[i];
                }

                // open the game's storage container to save into
                StorageContainer container = storageDevice.OpenContainer(GamePublicVariables.sgContainerName);
                // create string of full file path ready for saving
                string filename = Path.Combine(container.Path, GamePublicVariables.highScorePrefix);
                // now save the file and serialise it, so that it can be loaded back later
                FileStream stream = File.Open(filename, FileMode.Create);
                XmlSerializer Serialize = new XmlSerializer(typeof(HighScoreData));
                // FileMode.Create replaces the whole table file, so every stored entry comes from
                // the game arrays.
                Serialize.Serialize(stream, data);
                stream.Close();

                // having completed writing to the container, it should be closed
                container.Dispose();
                GamePublicVariables.loadReadComplete = true;
            }
            else
            {
                // set Boolean flag to show nothing has been written to the storage device
                GamePublicVariables.storageDeviceDisconnected = true;
            }
        }

        
        /////////////////////////////
        /// SET STORAGE DEVICE FOR USER
        /////////////////////////////
        // the below method deals with getting the user to select the storage device (hard drive) ready for read and write access
        // result is the outcome of the storage device selector shown to the user
        public static void SetStorageDevice(IAsyncResult result)
        {
            // reset the values should there be a return to a prior menu,
            // otherwise previous "true" values would be read
            GamePublicVariables.storageDevice = null;
            GamePublicVariables.fileReadComplete = false;
            GamePublicVariables.storageDevice = Guide.EndShowStorageDeviceSelector(result);
            
            // pause while user selects device...
            while (GamePublicVariables.storageDevice == null && !result.IsCompleted)
            { }

            // A null device leaves fileReadComplete false.
            if (GamePublicVariables.storageDevice != null)
            {
                // Both conditions are needed, because an unplugged device or an unfinished result
                // leaves fileReadComplete false.
                if(GamePublicVariables.storageDevice.IsConnected && result.IsCompleted)
                   GamePublicVariables.fileReadComplete = true;
            }
        }
        
        /////////////////////////////
        /// STRUCTURE USED TO SAVE STORAGE DEVICE DATA
        /////////////////////////////
        [Serializable()]
        public struct SetUpData
        {
            /// <summary>
            /// XmlSerializer writes these public fields as elements named after them. A renamed
            /// field loads from older files as its default, false or 0.
            /// </summary>
            public bool showTimer;
            public float sfxVolume;
            public float musicVolume;
        }

        /////////////////////////////
        /// STRUCTURE USED TO SAVE STORAGE HIGH SCORE DATA
        /////////////////////////////
        [Serializable()]
        public struct HighScoreData
        {
            /// <summary>
            /// The array lengths come from the file, and the loaders and SaveHighScores use only
            /// entries 0 to 9.
            /// </summary>
            public string[] playerID;
            public int[] highScore;
        }
    }
    
}
