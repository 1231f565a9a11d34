// Stand-in for japng.jar, outside code that can't be had here: takes the command line that 009's
// "Animated PNG" gives it (-out file -frames "a", "b" ... -play loops -display milliseconds) and
// hands the work on to Debian's apngasm.
import java.util.ArrayList;
import java.util.List;

public class Japng {
    public static void main(String[] args) throws Exception {
        String out = null;
        String play = "0";
        String display = "100";
        List<String> frames = new ArrayList<String>();
        for (int i = 0; i < args.length; i++) {
            if (args[i].equals("-out")) {
                out = args[++i];
            } else if (args[i].equals("-play")) {
                play = args[++i];
            } else if (args[i].equals("-display")) {
                display = args[++i];
            } else if (args[i].equals("-frames")) {
                while (i + 1 < args.length && !args[i + 1].startsWith("-")) {
                    frames.add(args[++i].replaceAll(",$", ""));
                }
            }
        }
        List<String> command = new ArrayList<String>();
        command.add("apngasm");
        command.add(out);
        command.addAll(frames);
        command.add(display);
        command.add("1000");
        command.add("-l" + play);
        Process p = new ProcessBuilder(command).redirectErrorStream(true).redirectOutput(ProcessBuilder.Redirect.INHERIT).start();
        System.exit(p.waitFor());
    }
}
