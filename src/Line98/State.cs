/*
 * Three game states; pause is 0, so default(State) is pause.
 */
namespace Line98
{
public enum State{
    pause = 0,
    play = 1,
    gameover = 2
}
}
