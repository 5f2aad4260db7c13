/*
 * Two static readonly body-type constants, male and female, shared program-wide.
 */
using Tutorial;


public class DLAvatarBodyTypes
{
    public static readonly CyneVikBodyType MALE = new CyneVikBodyType("dl_male", "Male");
    public static readonly CyneVikBodyType FEMALE = new CyneVikBodyType("dl_female", "Female");

}
