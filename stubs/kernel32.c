/*
 * Stand-in for Windows' Kernel32 SetConsoleCtrlHandler, loaded by Mono as libKernel32.so for
 * DllImport("Kernel32"). SIGINT reaches the registered handlers as CTRL_C_EVENT and SIGTERM, which
 * stands for the console window's close, as CTRL_CLOSE_EVENT. As on Windows, the handlers run
 * last registered first until one returns true; an unhandled Ctrl+C ends the process, and after a
 * close event the process ends once the handlers return.
 */
#include <pthread.h>
#include <signal.h>
#include <string.h>
#include <unistd.h>

#define CTRL_C_EVENT 0
#define CTRL_CLOSE_EVENT 2
#define MAX_HANDLERS 16

typedef int (*handler_routine)(int ctrl_type);

static handler_routine handlers[MAX_HANDLERS];
static int handler_count;
static int signal_pipe[2] = { -1, -1 };
static pthread_mutex_t handlers_lock = PTHREAD_MUTEX_INITIALIZER;

static void on_signal(int sig)
{
    unsigned char value = (unsigned char)sig;
    (void)!write(signal_pipe[1], &value, 1);
}

static void *dispatch(void *unused)
{
    unsigned char sig;
    (void)unused;
    while (read(signal_pipe[0], &sig, 1) == 1) {
        handler_routine current[MAX_HANDLERS];
        int count, handled = 0;

        pthread_mutex_lock(&handlers_lock);
        count = handler_count;
        memcpy(current, handlers, sizeof(handlers));
        pthread_mutex_unlock(&handlers_lock);

        while (count > 0 && !handled) {
            handled = current[--count](sig == SIGINT ? CTRL_C_EVENT : CTRL_CLOSE_EVENT);
        }

        if (!handled || sig == SIGTERM) {
            signal(sig, SIG_DFL);
            raise(sig);
        }
    }
    return NULL;
}

int SetConsoleCtrlHandler(handler_routine handler, int add)
{
    pthread_mutex_lock(&handlers_lock);
    if (signal_pipe[0] < 0) {
        pthread_t thread;
        struct sigaction action;

        if (pipe(signal_pipe) != 0 || pthread_create(&thread, NULL, dispatch, NULL) != 0) {
            pthread_mutex_unlock(&handlers_lock);
            return 0;
        }
        pthread_detach(thread);
        memset(&action, 0, sizeof(action));
        action.sa_handler = on_signal;
        sigaction(SIGINT, &action, NULL);
        sigaction(SIGTERM, &action, NULL);
    }

    /* The code only ever adds handlers. */
    if (!add || handler_count == MAX_HANDLERS) {
        pthread_mutex_unlock(&handlers_lock);
        return 0;
    }
    handlers[handler_count++] = handler;
    pthread_mutex_unlock(&handlers_lock);
    return 1;
}
