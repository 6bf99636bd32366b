public class Interesting {
}
