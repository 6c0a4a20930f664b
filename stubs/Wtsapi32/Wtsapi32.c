/*
 * Stand-in for the Windows Terminal Services calls that rsService's Manager makes through P/Invoke
 * (kernel32's WTSGetActiveConsoleSessionId, Wtsapi32's WTSQuerySessionInformation and WTSFreeMemory),
 * which Linux does not have. rsService.exe.config maps both DLL names to this library under Mono.
 * The console session is the session (setsid) this process runs in; its user is the owner of a process in it.
 * A session whose leader lies outside this PID namespace (getsid gives 0) is numbered OUTER_SESSION.
 */
#include <dirent.h>
#include <pwd.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define WTSUserName 5
#define OUTER_SESSION 0x7FFFFFFF /* above every process id (pid_max is at most 2^22) */

static pid_t session_of(pid_t pid)
{
    pid_t sid = getsid(pid);
    return sid == 0 ? OUTER_SESSION : sid;
}

unsigned int WTSGetActiveConsoleSessionId(void)
{
    pid_t sid = session_of(0);
    return sid < 0 ? 0xFFFFFFFFu : (unsigned int)sid;
}

/* The user id of the first process found in the session, or -1. */
static long session_owner(int sessionId)
{
    DIR *proc = opendir("/proc");
    struct dirent *entry;
    long uid = -1;
    if (proc == NULL)
        return -1;
    while (uid < 0 && (entry = readdir(proc)) != NULL)
    {
        char path[288], line[256];
        int pid = atoi(entry->d_name);
        FILE *status;
        if (pid <= 0 || session_of(pid) != sessionId)
            continue;
        snprintf(path, sizeof path, "/proc/%d/status", pid);
        if ((status = fopen(path, "r")) == NULL)
            continue;
        while (fgets(line, sizeof line, status) != NULL)
            if (sscanf(line, "Uid: %ld", &uid) == 1)
                break;
        fclose(status);
    }
    closedir(proc);
    return uid;
}

int WTSQuerySessionInformation(void *server, int sessionId, int infoClass, char **buffer, int *length)
{
    struct passwd *user;
    long uid;
    (void)server;
    *buffer = NULL;
    *length = 0;
    if (infoClass != WTSUserName || (uid = session_owner(sessionId)) < 0 || (user = getpwuid((uid_t)uid)) == NULL)
        return 0;
    *buffer = strdup(user->pw_name);
    *length = (int)strlen(user->pw_name) + 1;
    return 1;
}

void WTSFreeMemory(void *pointer)
{
    free(pointer);
}
