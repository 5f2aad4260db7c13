/** 
    The pool of the floating move feedback texts.
*/
public class DLMoveFeedbackTextFactory : GenericObjectPoolComponent<DLMoveFeedbackText>
{
}
