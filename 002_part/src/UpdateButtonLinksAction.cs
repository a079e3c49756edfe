/*
 * Rewrites one direction link of a navigation item when triggered. The preferred item is linked
 * while it is active in the hierarchy, and the backup item otherwise.
 */
using UnityEngine;

[System.Serializable]
public class UpdateButtonLinksAction :BaseAction {
	public ControllerNavigationItem targetNavigationController;
	public NavigationDirection targetNavDirection = NavigationDirection.DOWN;
	
	public ControllerNavigationItem tagetIfActiveItem;
	
	public ControllerNavigationItem backupItem;

    public override void OnAction()
    {

        // All three references must be set, or the links are left untouched.
        if (targetNavigationController != null && tagetIfActiveItem != null  && backupItem  != null )
        {

            // activeInHierarchy also counts inactive parents, so a preferred item under a hidden
            // parent falls back to the backup.
            if (tagetIfActiveItem.gameObject.activeInHierarchy)
            {
                // Only the link for targetNavDirection is changed, and the other three directions
                // keep their current targets.
                switch (targetNavDirection)
                {
                    case (NavigationDirection.UP):
                        targetNavigationController.nextUp = tagetIfActiveItem;
                        break;
                    case (NavigationDirection.RIGHT):
                        targetNavigationController.nextRight = tagetIfActiveItem;
                        break;
                    case (NavigationDirection.DOWN):
                        targetNavigationController.nextDown = tagetIfActiveItem;
                        break;
                    case (NavigationDirection.LEFT):
                        targetNavigationController.nextLeft = tagetIfActiveItem;
                        break;

                }

            }
            else
            {
                switch (targetNavDirection)
                {
                    case (NavigationDirection.UP):
                        targetNavigationController.nextUp = backupItem;
                        break;
                    case (NavigationDirection.RIGHT):
                        targetNavigationController.nextRight = backupItem;
                        break;
                    case (NavigationDirection.DOWN):
                        targetNavigationController.nextDown = backupItem;
                        break;
                    case (NavigationDirection.LEFT):
                        targetNavigationController.nextLeft = backupItem;
                        break;

                }
            }


        }
    }


}
