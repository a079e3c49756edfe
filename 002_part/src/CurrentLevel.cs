 /*
  * Serializable enum of two level kinds: dogfight or menu bombing-strafing.
  */
 using System;
 
 [System.Serializable]
 public enum CurrentLevel{
 	
 	Dogfight,
 	MenuBombingStrafing
 }
